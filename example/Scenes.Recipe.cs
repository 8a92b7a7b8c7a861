// The start's builder for the recipe book "recipe_scene": RecipeMg with its main page (the first food's name, picture,
// message and crown), the sub-recipe page (step picture, title and the two speech bubbles) and their buttons.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	// The buttons of the book, each a tap target sending its handler to RecipeMg (button name, handler).
	static readonly string[,] recipeButtons = {
		{ "food_01", "Show_SubRecipe" }, { "exit", "Exit_MainRecipe" }, { "next_message", "Next_Message" },
		{ "before_message", "Before_Message" }, { "next_step", "NextButton_SubRecipe" },
		{ "before_step", "BeforeButton_SubRecipe" }, { "replay", "ReplayButton_SubRecipe" }, { "sub_exit", "Exit_SubRecipe" } };

	public static RecipeMg RecipeBook()
	{
		RecipeMg book = new GameObject("UI Root").AddComponent<RecipeMg>();
		Transform root = book.transform;
		book.RecipeSelect = Child<UIPanel>(root, "RecipeSelect").gameObject;
		book.SubRecipe = Child<UIPanel>(root, "SubRecipe").gameObject;
		Transform main = book.RecipeSelect.transform, sub = book.SubRecipe.transform;
		// Six steps, as many as the book's texts.
		book.subRecipeMaxIndex = 6;
		book.subRecipeTex = Child<UISprite>(sub, "recipe_tex");
		book.subRecipeTex.spriteName = "recipe_no1";
		book.SubRecipeTrans = book.subRecipeTex.transform;
		book.SubRecipeTrans.localScale = new Vector3(0.8f, 0.8f, 1f);
		book.subRecipe_Title_Label = Child<UILabel>(sub, "title");
		book.subRecipe_MessageA_Tween = Child<TweenAlpha>(sub, "message_a");
		book.subRecipe_MessageB_Tween = Child<TweenAlpha>(sub, "message_b");
		book.MessageA_Trans = book.subRecipe_MessageA_Tween.gameObject;
		book.MessageB_Trans = book.subRecipe_MessageB_Tween.gameObject;
		book.MessageA_Trans.AddComponent<UISprite>();
		book.MessageB_Trans.AddComponent<UISprite>();
		book.subRecipe_MessageA_Label = Child<UILabel>(book.MessageA_Trans.transform, "label");
		book.subRecipe_MessageB_Label = Child<UILabel>(book.MessageB_Trans.transform, "label");
		Set(book, "SubRecipe_FoodName", Child<UILabel>(sub, "food_name"));
		// The first food of the main page: a locked question mark until the food is made.
		UISprite food = Child<UISprite>(main, "food_01_img");
		food.spriteName = "lock";
		Set(book, "MainRecipe_FoodImg01", food);
		Set(book, "MainRecipe_FoodImgTrans01", food.transform);
		Set(book, "MainRecipe_FoodNameL01", Child<UILabel>(main, "food_01_name"));
		Set(book, "MainRecipe_FoodMsg01", Child<UILabel>(main, "food_01_message"));
		foreach (string hidden in new[] { "MainRecipe_FoodMsgBg01", "MainRecipe_FoodCrownImg01" })
		{
			GameObject go = Child<UISprite>(main, hidden).gameObject;
			go.SetActive(false);
			Set(book, hidden, go);
		}
		for (int i = 0; i < recipeButtons.GetLength(0); i++)
		{
			UIButtonMessage button = Child<UIButtonMessage>(i < 2 ? main : sub, recipeButtons[i, 0]);
			button.target = book.gameObject;
			button.functionName = recipeButtons[i, 1];
		}
		return book;
	}

	// "recipe_scene": the player opens the first food's recipe, reads three lines, steps one back, leaves the
	// page and the book (which loads "lobby_scene"); the start prints each line shown.
	static void Recipe()
	{
		RecipeMg book = RecipeBook();
		string[] taps = { "food_01", "next_message", "next_message", "before_message", "sub_exit", "exit" };
		for (int i = 0; i < taps.Length; i++)
		{
			string tap = taps[i];
			script.Add(new KeyValuePair<int, Action>(20 + 20 * i, () =>
			{
				UserFunc.FindChildObject(book.gameObject, tap).SendMessage("OnClick");
				UILabel shown = book.MessageA_Trans.activeSelf ? book.subRecipe_MessageA_Label : book.subRecipe_MessageB_Label;
				string page = book.subRecipe_Title_Label.text + ": " + shown.text.Split('\n')[0];
				Console.WriteLine("recipe: " + tap + " -> " + (book.SubRecipe.activeSelf ? page : "book page"));
			}));
		}
	}
}
