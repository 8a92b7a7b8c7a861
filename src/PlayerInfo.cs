using System.Collections.Generic;

public class PlayerInfo
{
	/// <summary>
	/// All three lists are null until assigned; nothing here creates them.
	/// </summary>
	public List<string> currentCharacters;
	public List<string> haveCharacters;
	public List<string> newCharacters;  //이번에 스테이지를 클리어하면서 새롭게 오픈된 캐릭터
}
