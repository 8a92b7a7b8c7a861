/*
 * Serializable data: a step number with two arrays of message strings.
 */
using UnityEngine;

[System.Serializable]
public class MessageData
{
    public int step;
    public string[] MessageA;
    public string[] MessageB;
}
