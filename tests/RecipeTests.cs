// The recipe book of "recipe_scene": its first page, the speech bubbles and steps of the sub-recipe, as the buttons
// are tapped, and the way back out.
using UnityEngine;
using Xunit;

public class RecipeTests : GameTest
{
	/// <summary>
	/// Saves the value under "1/6" that the first food's unlock reads, before loading the scene so
	/// the book's start sees it; the default 0 leaves that food locked.
	/// </summary>
	RecipeMg Book(int made = 0)
	{
		PlayerPrefs.SetInt("1/6", made);
		Load("recipe_scene");
		return Object.FindObjectOfType<RecipeMg>();
	}

	static void Tap(RecipeMg book, string taps)
	{
		// Names are space-separated and tapped in order by sending OnClick to the matching child,
		// as the UI would.
		foreach (string button in taps.Split(' '))
			UserFunc.FindChildObject(book.gameObject, button).SendMessage("OnClick");
	}

	// The first line of the bubble shown.
	static string Shown(RecipeMg book)
	{
		// Only one bubble is active at a time, so the label is picked by whether bubble A is
		// shown.
		UILabel label = book.MessageA_Trans.activeSelf ? book.subRecipe_MessageA_Label : book.subRecipe_MessageB_Label;
		return label.text.Split('\n')[0];
	}

	/// <summary>
	/// Only 5 opens the first food; 0 and 6 both show the lock with no name, crown or message
	/// background, and the sub-recipe page stays closed.
	/// </summary>
	[Theory]
	[InlineData(5, "1. 크로크무슈", "bread", true)]
	[InlineData(0, "", "lock", false)]
	[InlineData(6, "", "lock", false)]
	public void TheFirstFoodOpensOnlyOnceItWasMade(int made, string name, string sprite, bool crown)
	{
		RecipeMg book = Book(made);
		Transform main = book.RecipeSelect.transform;
		Assert.Equal(name, main.Find("food_01_name").GetComponent<UILabel>().text);
		Assert.Equal(sprite, main.Find("food_01_img").GetComponent<UISprite>().spriteName);
		Assert.Equal(crown, main.Find("MainRecipe_FoodCrownImg01").gameObject.activeSelf);
		Assert.Equal(crown, main.Find("MainRecipe_FoodMsgBg01").gameObject.activeSelf);
		Assert.False(book.SubRecipe.activeSelf);
		Assert.Equal(6, book.messageData.Length);
	}

	/// <summary>
	/// One next shows the first step's next line, six cross into the second step, and a back on the
	/// first line stays on the first step.
	/// </summary>
	[Theory]
	[InlineData("next_message", "1. 샌트위치 만들기", "그럼 이제 맛있는거 먹을 수")]
	[InlineData("next_message next_message next_message next_message next_message next_message", "2. 우유 끓이기", "이제 비법을 소개할 순간이군")]
	[InlineData("before_message", "1. 샌트위치 만들기", "야호!")]
	public void TheMessageButtonsWalkTheBubblesStepByStep(string taps, string title, string line)
	{
		RecipeMg book = Book();
		Tap(book, "food_01 " + taps);
		Assert.Equal(title, book.subRecipe_Title_Label.text);
		Assert.Equal(line, Shown(book));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TheStepButtonsTurnThePagesAndKeepThePictureSize()
	{
		RecipeMg book = Book();
		Tap(book, "food_01");
		Assert.True(book.SubRecipe.activeSelf);
		Assert.False(book.RecipeSelect.activeSelf);
		Tap(book, "next_step");
		Assert.Equal("2. 우유 끓이기", book.subRecipe_Title_Label.text);
		Assert.Equal("recipe_no2", book.subRecipeTex.spriteName);
		Assert.Equal(new Vector3(0.8f, 0.8f, 1f), book.SubRecipeTrans.localScale);
		Tap(book, "replay before_step");
		Assert.Equal("recipe_no1", book.subRecipeTex.spriteName);
		Assert.Equal("야호!", Shown(book));
		Tap(book, "sub_exit");
		Assert.True(book.RecipeSelect.activeSelf);
		Assert.False(book.SubRecipe.activeSelf);
	}

	[Fact]
	public void LeavingTheBookLoadsTheLobbyScene()
	{
		Book();
		// Left untapped for 200 frames the book loads the lobby scene itself; levels lists the
		// scenes loaded, in order.
		Scenes.Play(200);
		Assert.Equal(new[] { "recipe_scene", "lobby_scene" }, levels);
	}

	[Fact]
	public void TheLastLineOfTheLastStepStaysAndBackFromAStepShowsItsLastLine()
	{
		RecipeMg book = Book();
		Tap(book, "food_01");
		// Forty nexts run past the end, and the last step keeps its last line instead of wrapping.
		for (int i = 0; i < 40; i++)
			Tap(book, "next_message");
		Assert.Equal("6. 완성!", book.subRecipe_Title_Label.text);
		Assert.Equal("응응!", Shown(book));
		Tap(book, "replay");
		for (int i = 0; i < 6; i++)
			Tap(book, "next_message");
		// After replay, six nexts reach the second step, and going back lands on the first step's
		// last line, not its first.
		Tap(book, "before_message");
		Assert.Equal("1. 샌트위치 만들기", book.subRecipe_Title_Label.text);
		Assert.Equal("베리 이거 먹고시퍼욤", Shown(book));
		Assert.Empty(Engine.errors);
	}
}
