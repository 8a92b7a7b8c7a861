/*
 * Turns a line-based script from a TextAsset into a list of typed command objects, plus a set of
 * asset names to load before running. ReadScript feeds each line to ParseLine, which splits it on
 * spaces and hands it, by its first token, to one parser per command. Each parser checks the token
 * count and types, then appends a command to CommandBuf. Define lines fill charTable by name, and
 * appear binds a slot index in parseCharDictionary. Expression and say look a character up by that
 * slot, so it must be defined, then appear, before either is used. The first failing line stops
 * reading and returns false, but commands already parsed stay in CommandBuf.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// The parser stores each command as one of the subclasses below, so the concrete type tells which
/// command it is.
/// </summary>
public class VisualNovelScriptCommand {
  public enum CommandType {
    kAppear,
    kExpression,
    kPosition,
    kReversal,
    kWaitForCharacter,
    kDisappear,
    kEnd
  }
}

public class CmdAppear : VisualNovelScriptCommand {
  public int CharIndex;
  public string Name;
  public string Expression;
  /// <summary>
  /// Asset name found in the character's ResourceMap under Expression; the parser also adds it to
  /// PreloadAssets.
  /// </summary>
  public string Asset;
}

public class CmdDisappear : VisualNovelScriptCommand {
  public int CharIndex;
}

public class CmdExpression : VisualNovelScriptCommand {
  public int CharIndex;
  public string Expression;
  public string Asset;
}

public class CmdPosition : VisualNovelScriptCommand {
  public int CharIndex;
  /// <summary>
  /// Whole-number percents parsed from tokens such as "50%", so "30%" gives 30.
  /// </summary>
  public int Horizontal;
  public int Vertical;
  public float Duration;
}

public class CmdReversal : VisualNovelScriptCommand {
  public int CharIndex;
  public bool Reverse;
}

/// <summary>
/// Produced by a wait line with no argument, as opposed to CmdWaitForSeconds.
/// </summary>
public class CmdWaitForTransition : VisualNovelScriptCommand {
}

public class CmdWaitForSeconds : VisualNovelScriptCommand {
  public float Seconds;
}

public class CmdOpenTalkBox : VisualNovelScriptCommand {
}

public class CmdCloseTalkBox : VisualNovelScriptCommand {
}

public class CmdSay : VisualNovelScriptCommand {
  public int CharIndex;
  public string Dialogue;
  /// <summary>
  /// Defined character name, copied from the slot binding at parse time rather than written in the
  /// line.
  /// </summary>
  public string Name;
}

public class CmdEnd : VisualNovelScriptCommand {
}

public class VisualNovelScriptParser {
  /// <summary>
  /// One defined character: its name and a map from resource key to asset name, built up by define
  /// lines.
  /// </summary>
  private class VNChar {
    public VNChar() {
    }

    public string Name;
    public Dictionary<string, string> ResourceMap;

    /// <summary>
    /// Returns null when the key is absent, and callers treat that as a parse failure.
    /// </summary>
    public string FindResource(string key) {
      string value = null;
      ResourceMap.TryGetValue(key, out value);
      return value;
    }
  }

  private Dictionary<string, VNChar> charTable =
      new Dictionary<string, VNChar>();
  /// <summary>
  /// Slot index to the character that last appeared there; a later appear on the same index
  /// overwrites it, and disappear leaves it in place.
  /// </summary>
  private Dictionary<int, VNChar> parseCharDictionary =
      new Dictionary<int, VNChar>();
  /// <summary>
  /// ReadScript appends without clearing, so reading two scripts with one parser puts both in this
  /// list.
  /// </summary>
  public List<VisualNovelScriptCommand> CommandBuf =
      new List<VisualNovelScriptCommand>();
  // 실행하기 전에 이 이름의 asset들을 모두 로드시켜야 한다
  public HashSet<string> PreloadAssets = new HashSet<string>();

  // Since switching to C#, the functions below don't know the exact number of
  // tokens.
  private bool CheckError(string[] tokens, int count) {
    // count doesn't include the command itself. We have to add 1.
    if (tokens.Length != count + 1) {
      Debug.LogWarning("Script error");
      return false;
    } else {
      return true;
    }
  }

  private static Dictionary<string, int> hn;

  private VNChar FindChar(string key) {
    VNChar ret = null;
    charTable.TryGetValue(key, out ret);
    return ret;
  }

  private VNChar FindParsedChar(int idx) {
    VNChar ret = null;
    parseCharDictionary.TryGetValue(idx, out ret);
    return ret;
  }

  // 인물설정 이름 얼굴 int_0
  private bool ParseCmdCharDefine(string[] tokens) {
    if (!CheckError(tokens, 3)) {
      return false;
    }
    string charName = tokens[1];
    string resType = tokens[2];
    string resName = tokens[3];

    // 정보 등록
    VNChar c = null;
    if (!charTable.TryGetValue(charName, out c)) {
      c = new VNChar();
      c.Name = charName;
      c.ResourceMap = new Dictionary<string, string>();
      charTable.Add(charName, c);
    }
    // A repeated define with the same name and key replaces the asset name; a new key adds to the
    // same character.
    c.ResourceMap[resType] = resName;

    return true;
  }

  private bool ParseCmdAppear(string[] tokens) {
    if (!CheckError(tokens, 3)) {
      return false;
    }
    int index;
    if (!int.TryParse(tokens[1], out index)) {
      return false;
    }
    string charName = tokens[2];
    string expression = tokens[3];

    VNChar c = FindChar(charName);
    if (c == null) {
      return false;
    }
    // The slot is bound before the resource lookup, so an unknown expression still rebinds the
    // index even though the line fails.
    parseCharDictionary[index] = c;
    string res = c.FindResource(expression);
    if (res != null) {
      PreloadAssets.Add(res);
    } else {
      return false;
    }

    var cmd = new CmdAppear();
    cmd.CharIndex = index;
    cmd.Name = charName;
    cmd.Expression = expression;
    cmd.Asset = res;
    CommandBuf.Add(cmd);
    return true;
  }

  private bool ParseCmdDisappear(string[] tokens) {
    // No check that the slot was ever bound; only the index must parse.
    if (!CheckError(tokens, 1)) {
      return false;
    }
    int index;
    if (!int.TryParse(tokens[1], out index)) {
      return false;
    }
    var cmd = new CmdDisappear();
    cmd.CharIndex = index;
    CommandBuf.Add(cmd);
    return true;
  }

  private bool ParseCmdExpression(string[] tokens) {
    if (!CheckError(tokens, 2)) {
      return false;
    }
    int index;
    if (!int.TryParse(tokens[1], out index)) {
      return false;
    }
    string expression = tokens[2];
    // Looks up the character by slot index, not by name, so it needs an earlier appear on that
    // index.
    VNChar c = FindParsedChar(index);
    if (c == null) {
      return false;
    }
    string res = c.FindResource(expression);
    if (res != null) {
      PreloadAssets.Add(res);
    } else {
      return false;
    }

    var cmd = new CmdExpression();
    cmd.CharIndex = index;
    cmd.Expression = expression;
    cmd.Asset = res;
    CommandBuf.Add(cmd);
    return true;
  }

  private bool TryParsePercent(string input, out int percent) {
    // Example: "50%" has its last character removed, leaving "50" and giving 50; "50" without the
    // sign or a bare "%" fails.
    if (!input.EndsWith("%")) {
      percent = 0;
      return false;
    }
    input = input.Substring(0, input.Length - 1).Trim();
    return int.TryParse(input, out percent);
  }

  private bool ParseCmdPosition(string[] tokens) {
    if (!CheckError(tokens, 4)) {
      return false;
    }
    int index;
    if (!int.TryParse(tokens[1], out index)) {
      return false;
    }
    int px, py;
    if (!TryParsePercent(tokens[2], out px)) {
      return false;
    }
    if (!TryParsePercent(tokens[3], out py)) {
      return false;
    }
    float duration;
    // float.TryParse without a culture follows the current culture's decimal separator.
    if (!float.TryParse(tokens[4], out duration)) {
      return false;
    }

    var cmd = new CmdPosition();
    cmd.CharIndex = index;
    cmd.Horizontal = px;
    cmd.Vertical = py;
    cmd.Duration = duration;
    CommandBuf.Add(cmd);
    return true;
  }

  private bool ParseCmdReversal(string[] tokens) {
    if (!CheckError(tokens, 2)) {
      return false;
    }
    int index;
    if (!int.TryParse(tokens[1], out index)) {
      return false;
    }
    bool reverse;
    // bool.TryParse accepts only "true" or "false", in any letter case.
    if (!bool.TryParse(tokens[2], out reverse)) {
      return false;
    }

    var cmd = new CmdReversal();
    cmd.CharIndex = index;
    cmd.Reverse = reverse;
    CommandBuf.Add(cmd);
    return true;
  }

  private bool ParseCmdWait(string[] tokens) {
    // One token means wait for the transition and two mean wait for a number of seconds; any other
    // count fails without a warning.
    if (tokens.Length == 1) {
      CommandBuf.Add(new CmdWaitForTransition());
      return true;
    } else if (tokens.Length == 2) {
      float seconds;
      if (!float.TryParse(tokens[1], out seconds)) {
        return false;
      }
      var cmd = new CmdWaitForSeconds();
      cmd.Seconds = seconds;
      CommandBuf.Add(cmd);
      return true;
    } else {
      return false;
    }
  }

  private bool ParseCmdOpenTalkBox(string[] tokens) {
    if (!CheckError(tokens, 0)) {
      return false;
    }
    CommandBuf.Add(new CmdOpenTalkBox());
    return true;
  }

  private bool ParseCmdCloseTalkBox(string[] tokens) {
    if (!CheckError(tokens, 0)) {
      return false;
    }
    CommandBuf.Add(new CmdCloseTalkBox());
    return true;
  }

  private bool ParseCmdSay(string[] tokens, string line) {
    // Only a lower bound, because the dialogue may hold any number of words.
    if (tokens.Length < 3) {
      Debug.LogWarning("Script error");
      return false;
    }
    int index;
    if (!int.TryParse(tokens[1], out index)) {
      return false;
    }

    // Find the 2nd sub-string. Make sure it's indexed.
    tokens = null;
    // Trimming keeps the command word at position 0, so the index search can start at position 1.
    line = line.Trim();
    // The raw line is split again without dropping empty pieces, so spacing inside the dialogue
    // survives the rejoin.
    var lineTokens = line.Split(' ');
    int tokenStart = 1;
    for (; tokenStart < lineTokens.Length; ++tokenStart) {
      string curToken = lineTokens[tokenStart];
      // Empty pieces come from runs of spaces between the command word and the index, and are
      // skipped until the index is found.
      if (curToken.Length > 0) {
        int i;
        // This should succeed. We already stripped heading spaces.
        if (!int.TryParse(curToken, out i)) {
          return false;
        }
        // It has to be the same as index
        if (i != index) {
          Debug.LogError("!?!? Parser error");
          return false;
        }
        break;
      }
    }
    // It should be safe to ignore tokens up to tokenStart, because the rest
    // of them have to be empty.
    // Skip indexing.
    tokenStart += 1;

    // Flatten the rest
    var buf = new StringBuilder();
    // Puts a space only between pieces. Example: pieces "Hello", "", "there" after the index
    // rejoin as "Hello  there", keeping the double space.
    bool first = false;
    for (; tokenStart < lineTokens.Length; ++tokenStart) {
      if (first) {
        buf.Append(' ');
      }
      buf.Append(lineTokens[tokenStart]);
      first = true;
    }

    // The slot is checked only after the text is rebuilt; an unbound index fails the line.
    VNChar c = FindParsedChar(index);
    if (c == null) {
      return false;
    }
    var dialogue = buf.ToString();
    // A literal backslash followed by n in the script becomes a real line break.
    dialogue = dialogue.Replace("\\n", "\n");

    var cmd = new CmdSay();
    cmd.CharIndex = index;
    cmd.Dialogue = dialogue;
    cmd.Name = c.Name;
    CommandBuf.Add(cmd);
    return true;
  }

  private bool ParseCmdEnd(string[] tokens) {
    if (!CheckError(tokens, 0)) {
      return false;
    }

    CommandBuf.Add(new CmdEnd());
    return true;
  }

  private bool ParseLine(string line) {
    var tokens = line.Split(new[] {' '},
                            System.StringSplitOptions.RemoveEmptyEntries);
    // Blank or all-space lines count as success and add nothing.
    if (tokens.Length == 0) {
      return true;
    }
    // 앞부분 트림
    for (int i = 0; i < tokens.Length; ++i) {
      tokens[i] = tokens[i].Trim();
    }

    var cmd = tokens[0];
    // C# switch-case takes only string, not strings, so we had to reformat the
    // blocks a lot.
    switch (cmd) {
      case "인물설정":
        return ParseCmdCharDefine(tokens);
      case "등장":
        return ParseCmdAppear(tokens);
      case "표정":
        return ParseCmdExpression(tokens);
      case "위치":
        return ParseCmdPosition(tokens);
      case "반전":
        return ParseCmdReversal(tokens);
      case "대기":
        return ParseCmdWait(tokens);
      case "대사창열기":
        return ParseCmdOpenTalkBox(tokens);
      case "대사창닫기":
        return ParseCmdCloseTalkBox(tokens);
      case "대사":
        return ParseCmdSay(tokens, line);
      case "퇴장":
        return ParseCmdDisappear(tokens);
      case "끝":
        return ParseCmdEnd(tokens);
      // Unknown first words are skipped and count as success, so any line with an unrecognised
      // command word passes without a warning.
      default:
        return true;
    }
  }

  public bool ReadScript(TextAsset asset) {
    if (asset == null) {
      return false;
    }

    // Reads line by line until canRead reports the end of the asset.
    ByteReader r = new ByteReader(asset);
    while (r.canRead) {
      string line = r.ReadLine();
      if (!ParseLine(line)) {
        // Logs the whole offending line, since the parsers themselves mostly fail without saying
        // why.
        Debug.LogError(string.Format("Script error ({0})", line));
        return false;
      }
    }

    return true;
  }
}
