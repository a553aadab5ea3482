/*
 * Registers three inactive prefabs in the stub asset table, then creates the main controller,
 * whose Awake runs inside AddComponent and sets up the spawn pool from those prefabs, so
 * registration must come first. It then builds a reward tip from three type sprites and two icon
 * and number pairs, spawns one of each prefab, stops the effect across a frame, despawns
 * everything and fills the tip, printing each result.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// Plays Unity's part: builds the scene with placeholder prefabs and sprites, then runs frames.
public static class Program {
	// Prefabs as the asset database holds them: inactive, under the XML's names.
	public static void RegisterPrefabs()
	{
		Prefab("HitEffect").AddComponent<ParticleSystem>().gameObject.AddComponent<CloneEffectItem>();
		Prefab("ClickSound").AddComponent<AudioSource>();
		Prefab("Coin");
	}

	static GameObject Prefab(string prefabName)
	{
		GameObject prefab = new GameObject(prefabName);
		// Deactivated before any component is added, so the components added in RegisterPrefabs
		// get no Awake, and RunFrame skips the template itself.
		prefab.SetActive(false);
		Resources.s_assets[prefabName] = prefab;
		return prefab;
	}

	public static BearMainController StartGame()
	{
		return new GameObject("Main").AddComponent<BearMainController>();
	}

	public static ChestsRewardTipInfo BuildRewardTip()
	{
		new GameObject("RewardTypes").AddComponent<RwardTypeSpritControl>().TypeSprites = new[] { new Sprite(), new Sprite(), new Sprite() };
		ChestsRewardTipInfo tip = new GameObject("ChestsRewardTip").AddComponent<ChestsRewardTipInfo>();
		tip.rewardImage = new[] { new GameObject("Icon0").AddComponent<Image>(), new GameObject("Icon1").AddComponent<Image>() };
		tip.rewardNumText = new[] { new GameObject("Num0").AddComponent<Text>(), new GameObject("Num1").AddComponent<Text>() };
		return tip;
	}

	static void Main()
	{
		RegisterPrefabs();
		SpawnPoolManagerController pool = StartGame().SpawnPoolManagerControllerMemory;
		ChestsRewardTipInfo tip = BuildRewardTip();
		Host.RunFrame(0.1f);
		GameObject coin = pool.SpawnGameObjectByName("Coin");
		AudioSource sound = pool.SpawnAudioSourceByName("ClickSound");
		ParticleSystem effect = pool.SpawnParticleSystemByName("HitEffect");
		Console.WriteLine("Spawned " + coin.name + ", " + sound.gameObject.name + ", " + effect.gameObject.name);
		effect.Stop();
		Host.RunFrame(0.1f);
		Console.WriteLine("Stopped effect back in the pool: " + !effect.gameObject.activeSelf);
		pool.DespawnAllObject();
		Console.WriteLine("Despawned all, coin active: " + coin.activeSelf);
		// Type strings index the three TypeSprites; the tests expect a type that is not a number
		// to make setInfo throw FormatException.
		tip.rewardTypeStr = new[] { "2", "0" };
		tip.rewardNumStr = new[] { "x5", "x100" };
		tip.setInfo();
		Console.WriteLine("Reward tip: " + tip.rewardNumText[0].text + " and " + tip.rewardNumText[1].text);
	}
}
