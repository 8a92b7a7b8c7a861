// The start's builder for the loading scene (InitData with its slider and the character prefabs it reads).
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	// The heroes the build holds, as prefabs named Area_Name_Grade: the starter, one a stage unlocks and one a count unlocks.
	public static List<GameObject> CharacterPrefabs()
	{
		return new List<GameObject> {
			Hero("Area1_BlackCat_Normal", "검은 고양이", "Black Cat", "黒猫", 3.5f, 100, ""),
			Hero("Area1_WhiteCat_Great", "흰 고양이", "White Cat", "白猫", 4f, 120, "unlock:1,5"),
			Hero("Area2_Dog_Normal", "강아지", "Puppy", "子犬", 3f, 90, "condition:total,monster,30") };
	}

	static GameObject Hero(string name, string kr, string en, string jp, float speed, int gauge, string unlock)
	{
		return Engine.Asset(() =>
		{
			BasicHero hero = new GameObject(name).AddComponent<BasicHero>();
			hero.grade = name.Split('_')[2];
			hero.name_kr = kr;
			hero.name_en = en;
			hero.name_jp = jp;
			hero.name_cs = hero.name_ct = en;
			hero.info_en = hero.info_kr = hero.info_jp = hero.info_cs = hero.info_ct = en;
			hero.speed = speed;
			hero.moveGauge = gauge;
			hero.unlockCondition = unlock;
			hero.hero_skills = new HEROSKILL[0];
			hero.hero_skills_value = new string[0];
			hero.hero_skill_conditions = new HEROSKILLCONDITION[0];
			hero.hero_skill_conditions_value = new string[0];
			return hero.gameObject;
		});
	}

	// "LoadingScene": InitData creates or loads the save, then loads the lobby while its slider follows.
	static void Loading()
	{
		InitData init = new GameObject("InitData").AddComponent<InitData>();
		init.stageCountInArea = new[] { 50, 40, 40 };
		init.loadingSlider = Child<UISlider>(init.transform, "loading_slider");
		init.loadingText = Child<UILabel>(init.transform, "loading_text");
		init.resourceMgr = Child<ResourceMgr>(init.transform, "ResourceMgr");
		init.resourceMgr.PNB_Characters = CharacterPrefabs();
	}
}
