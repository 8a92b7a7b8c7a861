/*
 * Plays a parsed visual-novel script on NGUI widgets. Awake gathers the talk-box labels and hides
 * every box and character, Load parses a TextAsset into a command list and caches its textures,
 * and StartScript runs NovelProc as a coroutine that walks the commands in order. Character
 * appear, move and fade-out commands run in the background and are counted in transitionCount, so
 * a later wait command can block until they finish. Speech, talk-box and wait commands hold the
 * script until they are done. Update turns left-mouse presses into the buttonDown flag that RunSay
 * consumes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/**
 * ビジュアルノベルインタープリター
 */
public class VisualNovelInterpreter : MonoBehaviour {

	/** tweenの時間 */
	private const float TWEEN_DURATION = 0.5f;

	/** 透明色 */
	private Color transparentColor = new Color (1.0f, 1.0f, 1.0f, 0.0f);

	/** トークボックスGameObjectリスト */
	public List<GameObject> talkBoxObjs;

	/** キャラクターGameObjectリスト */
	public List<GameObject> characterObjs;

	/** キャラクター顔UITexturerリスト */
	public List<UITexture> characterFaces;

	/** コマンドバッファ */
	private List<VisualNovelScriptCommand> commandBuf = new List<VisualNovelScriptCommand>();

	/** プリロードアセットハッシュセット */
	private HashSet<string> preloadAssets = new HashSet<string>();

	/** 話者UILabelリスト */
	private List<UILabel> talkBoxSpeakers;

	/** 本文UILabelリスト */
	private List<UILabel> talkBoxContents;

	/** ロード済みテクスチャテーブル */
	private Dictionary<string, Texture> loadedTextures = new Dictionary<string, Texture>();

	/** トランジションカウント */
	private int transitionCount = 0;

	/** ボタン押下フラグ */
	private bool buttonDown;

	/** スクリプト実行中フラグ */
	private bool running;

	/** 実行中フラグプロパティ */
	public bool Running {
		// True from StartScript until NovelProc has passed the last command, so callers can poll
		// it to learn that the script finished.
		get {
			return this.running;
		}
	}

	/** 初期化 */
	public void Awake() {

		// Talk boxes, characters and faces come from a VisualNovelBinder on the same GameObject;
		// without one, binder is null and the next line throws.
		VisualNovelBinder binder = this.GetComponent<VisualNovelBinder>();
		this.talkBoxObjs = binder.TalkBoxs;
		this.characterObjs = binder.Characters;
		this.characterFaces = binder.CharacterFaces;
		this.talkBoxSpeakers = new List<UILabel>();
		this.talkBoxContents = new List<UILabel>();

		// Each talk box needs children named Speaker and Content carrying a UILabel; the two label
		// lists stay index-aligned with talkBoxObjs, which the talk-box and say commands rely on.
		for (int i = 0; i < this.talkBoxObjs.Count; i++) {
			this.talkBoxSpeakers.Add(talkBoxObjs[i].transform.FindChild("Speaker").GetComponent<UILabel>());
			this.talkBoxContents.Add(talkBoxObjs[i].transform.FindChild("Content").GetComponent<UILabel>());
			NGUITools.SetActive(this.talkBoxObjs[i], false);
		}

		for (int i = 0; i < this.characterObjs.Count; i++) {
			GameObject obj = this.characterObjs[i];
			NGUITools.SetActive(obj, false);
		}

	}

	/** ロード */
	public void Load(TextAsset textAsset) {

		// スクリプトパース
		VisualNovelScriptParser parser = new VisualNovelScriptParser();
		// Load must run before StartScript: it replaces the command list, so calling it again
		// swaps in a new script.
		parser.ReadScript(textAsset);

		// スクリプトバイナリをインタプリタバッファに移し替え
		this.commandBuf = parser.CommandBuf;
		// アセット一覧をロード
		this.preloadAssets = parser.PreloadAssets;

		// preloadAssets is a set, so one Load adds each name once. A name already in loadedTextures
		// from an earlier Load is set again to the texture loaded now.
		foreach (string assetName in preloadAssets) {
			Texture tex = Resources.Load(assetName) as Texture;
			// A missing resource is only logged and is still stored as null, so later lookups
			// succeed but assign a null texture.
			if (tex == null) {
				Debug.LogError ("Asset error");
			}
			loadedTextures[assetName] = tex;
		}

	}

	/** シナリオ開始 */
	public void StartScript() {

		// running is set before the coroutine starts, and NovelProc clears it after the last
		// command.
		this.running = true;
		this.StartCoroutine(this.NovelProc());

	}

	private IEnumerator TweenColor(GameObject targetObject, Color startColor, Color endColor, float duration) {

		// Each call adds a fresh TweenColor component and destroys it after duration, so
		// back-to-back tweens on one object do not pile up components; the object is left active.
		NGUITools.SetActive(targetObject, false);
		TweenColor tweener = targetObject.AddComponent<TweenColor>();
		tweener.from = startColor;
		tweener.to = endColor;
		tweener.duration = duration;
		NGUITools.SetActive(targetObject, true);

		yield return new WaitForSeconds(duration);
		Object.Destroy(tweener);

	}

	private IEnumerator TweenPosition(GameObject targetObject, Vector3 startPos, Vector3 endPos, float duration) {

		NGUITools.SetActive(targetObject, false);
		TweenPosition tweener = targetObject.AddComponent<TweenPosition>();
		tweener.from = startPos;
		tweener.to = endPos;
		tweener.duration = duration;
		// EaseInOut from (0,0) to (1,1) eases both the start and the end of the move.
		tweener.animationCurve = AnimationCurve.EaseInOut(0.0f, 0.0f, 1.0f, 1.0f);
		NGUITools.SetActive(targetObject, true);

		yield return new WaitForSeconds(duration);
		Object.Destroy(tweener);

	}

	/** 登場コマンド実行 */
	private IEnumerator RunAppear(CmdAppear cmd){

		// StartCoroutine runs this method at once up to its first yield, so the counter is already
		// raised when NovelProc reaches a following WaitForTransition command.
		this.transitionCount++;

		// キャラクターロード
		UILabel chrLabel = UserFunc.FindChildObject(this.characterObjs[cmd.CharIndex], "Label").GetComponent<UILabel> ();
		// cmd.Asset must be a name preloaded by Load, otherwise the dictionary lookup throws
		// KeyNotFoundException.
		this.characterFaces [cmd.CharIndex].mainTexture = loadedTextures[cmd.Asset];
		this.characterFaces [cmd.CharIndex].color = this.transparentColor;
		chrLabel.text = cmd.Name;
		yield return this.StartCoroutine( this.TweenColor(characterObjs[cmd.CharIndex], this.transparentColor, Color.white, TWEEN_DURATION) );

		// なぜか再初期化でUITextureのUVが変形してしまうのを回避するため終了を1フレーム待つ
		yield return new WaitForEndOfFrame();	
		// The face widget was made transparent above and is set to opaque white only here, after
		// the fade on the character object has finished.
		this.characterFaces [cmd.CharIndex].color = Color.white;

		this.transitionCount--;
	}

	/** 座標指定コマンド実行 */
	private IEnumerator RunPosition(CmdPosition cmd){

		this.transitionCount++;

		// Horizontal and Vertical are percentages of a 480 by 854 area: for example 50 and 25 give
		// a target of (240, 213.5).
		float horizPos = 480 * cmd.Horizontal / 100.0f;
		float vertPos = 854 * cmd.Vertical / 100.0f;

		Vector3 targetPos = new Vector3(horizPos, vertPos, 0.0f);

		// With a Duration of zero or less, no tween runs and the character jumps to targetPos
		// after one frame.
		if( cmd.Duration > 0.0f ){
			yield return this.StartCoroutine( this.TweenPosition(characterObjs[cmd.CharIndex], this.characterObjs[cmd.CharIndex].transform.localPosition, targetPos, cmd.Duration) );
		}

		// なぜか再初期化でUITextureのUVが変形してしまうのを回避するため終了を1フレーム待つ
		yield return new WaitForEndOfFrame();			
		// Assigns targetPos directly, which is the only movement when no tween ran.
		this.characterObjs[cmd.CharIndex].transform.localPosition = targetPos;
		this.transitionCount--;

	}

	/** 退場コマンド実行 */
	private IEnumerator RunDisappear(CmdDisappear cmd){

		this.transitionCount++;
		yield return this.StartCoroutine( this.TweenColor(characterObjs[cmd.CharIndex], Color.white, this.transparentColor, TWEEN_DURATION) );
		// なぜか再初期化でUITextureのUVが変形してしまうのを回避するため終了を1フレーム待つ
		yield return new WaitForEndOfFrame();			
		// Hides the character only after the fade has reached transparent.
		NGUITools.SetActive(this.characterObjs[cmd.CharIndex], false);
		this.transitionCount--;

	}

	/** 表情変化コマンド実行 */
	private void RunExpression(CmdExpression cmd){
		// Swaps the texture at once with no fade and forces the colour to opaque white; cmd.Asset
		// must have been preloaded by Load.
		UITexture tex = this.characterObjs[cmd.CharIndex].GetComponent<UITexture>();
		tex.mainTexture = this.loadedTextures[cmd.Asset];
		tex.color = Color.white;
	}

	/** 反転フラグ変化コマンド実行 */
	private void RunReversal(CmdReversal cmd){
		UITexture tex = this.characterObjs[cmd.CharIndex].GetComponent<UITexture>();
		// Reverse true mirrors the texture horizontally, and false clears any flip.
		tex.flip = cmd.Reverse? UIBasicSprite.Flip.Horizontally : UIBasicSprite.Flip.Nothing;
	}

	/** トークボックス出現コマンド実行 */
	private IEnumerator RunOpenTalkBox(CmdOpenTalkBox cmd){

		// Boxes open one after another, each waiting for its own fade, and both labels are cleared
		// first so old text does not show during the fade.
		for (int i = 0; i < this.talkBoxObjs.Count; i++) {
			// 初期化
			this.talkBoxSpeakers[i].text = string.Empty;
			this.talkBoxContents[i].text = string.Empty;

			// 座標計算
			float horizPos = 0.0f;
			float vertPos = 0.0f;
			// Box 0 goes to (-72, -59.78), and every later box shares (72, 230.58).
			if (i < 1) {
				horizPos = -72.0f;
				vertPos = -59.78f;
			} else {
				horizPos = 72.0f;
				vertPos = 230.58f;
			}

			// 出現
			NGUITools.SetActive(this.talkBoxObjs[i], true);
			this.talkBoxObjs[i].transform.localPosition = new Vector3(horizPos, vertPos, 0.0f);
			yield return this.StartCoroutine(this.TweenColor(this.talkBoxObjs[i], this.transparentColor, Color.white, TWEEN_DURATION));
		}

		// なぜか再初期化でUITextureのUVが変形してしまうのを回避するため終了を1フレーム待つ
		yield return new WaitForEndOfFrame();

	}

	/** トークボックス退場コマンド実行 */
	private IEnumerator RunCloseTalkBox(CmdCloseTalkBox cmd){
		// Boxes close one at a time, and each is hidden only after its fade-out finishes.
		for (int i = 0; i < this.talkBoxObjs.Count; i++) {
			// 消去
			this.talkBoxSpeakers[i].text = string.Empty;
			this.talkBoxContents[i].text = string.Empty;
			yield return this.StartCoroutine(this.TweenColor(this.talkBoxObjs[i], Color.white, this.transparentColor, TWEEN_DURATION));
			NGUITools.SetActive(this.talkBoxObjs[i], false);
		}
		// なぜか再初期化でUITextureのUVが変形してしまうのを回避するため終了を1フレーム待つ
		yield return new WaitForEndOfFrame();
	}

	/** セリフ表示コマンド実行 */
	private IEnumerator RunSay(CmdSay cmd){

		string speaker = cmd.Name;
		string dialogue = cmd.Dialogue;

		// Here cmd.CharIndex picks a talk box, so it must be below talkBoxObjs.Count; the speaker
		// name is shown in square brackets.
		this.talkBoxSpeakers[cmd.CharIndex].text = string.Format("[{0}]", speaker);
		this.talkBoxContents[cmd.CharIndex].text = string.Empty;

		// Types one character every 0.035 seconds, so a 20-character line takes about 0.7 seconds
		// unless it is skipped.
		for(int c = 0; c < dialogue.Length; c++){

			// ボタン押下されたら一気にテキスト表示、あとはボタンを待つ
			if (this.buttonDown) {
				this.buttonDown = false;
				this.talkBoxContents[cmd.CharIndex].text = dialogue;
				break;
			}

			this.talkBoxContents[cmd.CharIndex].text += dialogue[c];
			yield return new WaitForSeconds(0.035f);

		}

		// Once the line is complete the script waits for a press, then clears the flag so the same
		// press does not skip the next line.
		while (!this.buttonDown) {
			yield return new WaitForEndOfFrame();
		}
		this.buttonDown = false;

	}

	/** 遷移終了待ちコマンド実行 */
	private IEnumerator RunWaitForTransition(){
		// Blocks until every background Appear, Position and Disappear coroutine has decremented
		// transitionCount.
		while (this.transitionCount > 0) {
			yield return new WaitForEndOfFrame();
		}
	}

	/** 指定秒数待つコマンド実行 */
	private IEnumerator RunWaitForSeconds(CmdWaitForSeconds cmd){
		yield return new WaitForSeconds (cmd.Seconds);
	}

	/** 終了コマンド実行*/
	private IEnumerator RunEnd(){
		// End only waits for pending transitions; the loop in NovelProc still runs any commands
		// after it.
		yield return this.StartCoroutine(this.RunWaitForTransition());
	}

	/** スクリプト実行 */
	private IEnumerator NovelProc() {

		for (int i = 0; i < this.commandBuf.Count; i++) {

			// Commands are matched by runtime type; a type not listed falls through and costs only
			// the frame wait below.
			VisualNovelScriptCommand cmd = this.commandBuf [i];

			// Appear, Disappear and Position start without yield, so several can overlap;
			// Expression and Reversal act immediately, and all other commands hold the script
			// until they finish.
			if (cmd is CmdAppear) {
				// 登場命令
				this.StartCoroutine( this.RunAppear((CmdAppear)cmd) );

			} else if (cmd is CmdDisappear) {
				// 退場命令
				this.StartCoroutine( this.RunDisappear((CmdDisappear)cmd) );

			} else if (cmd is CmdPosition) {
				// 位置変更命令
				this.StartCoroutine( this.RunPosition((CmdPosition)cmd) );

			} else if (cmd is CmdExpression) {
				// 表情変更命令
				this.RunExpression((CmdExpression)cmd);

			} else if (cmd is CmdReversal) {
				// 水平反転変更命令
				this.RunReversal((CmdReversal)cmd);

			} else if (cmd is CmdSay) {
				// 発言命令
				yield return this.StartCoroutine( this.RunSay((CmdSay)cmd) );

			} else if (cmd is CmdOpenTalkBox) {
				// トークボックス開け命令
				yield return this.StartCoroutine( this.RunOpenTalkBox((CmdOpenTalkBox)cmd) );

			} else if (cmd is CmdCloseTalkBox){
				// トークボックス閉じ命令
				yield return this.StartCoroutine( this.RunCloseTalkBox((CmdCloseTalkBox)cmd) );

			} else if (cmd is CmdWaitForTransition) {
				// 遷移終了待ち命令
				yield return this.StartCoroutine( this.RunWaitForTransition() );

			} else if (cmd is CmdWaitForSeconds) {
				// 秒数待ち命令
				yield return this.StartCoroutine( this.RunWaitForSeconds((CmdWaitForSeconds)cmd) );

			} else if (cmd is CmdEnd) {
				// 終了命令
				yield return this.StartCoroutine( this.RunEnd() );

			}

			// Every command, even an instant one, takes at least one frame before the next one
			// starts.
			yield return null;

		}

		this.running = false;

	}

	/** 初期化 */
	private void Start () {

	}

	/** 毎フレーム */
	private void Update() {

		// ボタン左クリック
		if (Input.GetMouseButtonDown(0)) {
			// buttonDown is set on the press frame and cleared on release, so RunSay sees a press
			// only while the button is held or until it consumes the flag.
			this.buttonDown = true;
		}
		if (Input.GetMouseButtonUp (0)) {
			this.buttonDown = false;
		}

	}
}
