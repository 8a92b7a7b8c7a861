// Stand-in for NGUI's ByteReader (NGUI is not available here): reads a text asset's bytes line by line as UTF-8.
using System.Text;
using UnityEngine;

public class ByteReader
{
	byte[] mBuffer;
	int mOffset;

	ByteReader(byte[] bytes)
	{
		mBuffer = bytes;
		// A UTF-8 byte order mark is not part of the first line.
		if (mBuffer != null && mBuffer.Length >= 3 && mBuffer[0] == 0xEF && mBuffer[1] == 0xBB && mBuffer[2] == 0xBF)
			mOffset = 3;
	}

	public ByteReader(TextAsset asset) : this(asset.bytes)
	{
	}

	// Whether there is more to read.
	public bool canRead
	{
		get { return mBuffer != null && mOffset < mBuffer.Length; }
	}

	// The next line without its line ending ("\n" or "\r\n"); null when everything has been read.
	public string ReadLine()
	{
		if (!canRead)
			return null;
		int start = mOffset;
		int end = start;
		while (end < mBuffer.Length && mBuffer[end] != (byte)'\n')
			end++;
		mOffset = end < mBuffer.Length ? end + 1 : end;
		int length = end - start;
		if (length > 0 && mBuffer[start + length - 1] == (byte)'\r')
			length--;
		return Encoding.UTF8.GetString(mBuffer, start, length);
	}
}
