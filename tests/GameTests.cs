/*
 * Each test starts from an emptied scene and asset table with the example prefabs registered,
 * drives the game through the engine host, and reads the results off the scene list and the pool
 * controller's transform.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so the tests run one at a time over the engine's static scene.
public class GameTests {
	SpawnPoolManagerController m_pool;

	public GameTests()
	{
		// The scene and asset table are static, and xUnit builds a new instance per test, so this
		// reset keeps objects from one test out of the next.
		Host.s_scene.Clear();
		Resources.s_assets.Clear();
		Program.RegisterPrefabs();
	}

	void StartGame()
	{
		m_pool = Program.StartGame().SpawnPoolManagerControllerMemory;
	}

	int InPool(string prefabName)
	{
		// A clone counts only while it is despawned: inactive and parented under the pool
		// controller, as Despawn leaves it.
		return Host.s_scene.Count(o => o.name == prefabName + "(Clone)" && !o.activeSelf && o.transform.parent == m_pool.transform);
	}

	[Fact]
	public void StartGivesEachItemItsPreloadedInstances()
	{
		StartGame();
		SpawnPoolManagerController.SpawnPoolObjectStruct[] items = m_pool.IniSpawnPoolXML();
		Assert.NotEmpty(items);
		foreach (SpawnPoolManagerController.SpawnPoolObjectStruct item in items)
			Assert.Equal(item.m_preloadAmount, InPool(item.m_spawnPoolObjectName));
	}

	[Fact]
	public void MissingPrefabIsLoggedAndLaterItemsGetNoPool()
	{
		// Removed before StartGame, so the pool setup finds no ClickSound prefab; the test expects
		// HitEffect still to get its two instances but Coin, which comes later, none.
		Resources.s_assets.Remove("ClickSound");
		StringWriter log = new StringWriter();
		// Debug.LogError in the stub writes to Console.Error, so swapping it captures the logged
		// message.
		Console.SetError(log);
		StartGame();
		Assert.Contains("ClickSound", log.ToString());
		Assert.Equal(2, InPool("HitEffect"));
		Assert.Equal(0, InPool("Coin"));
	}

	[Fact]
	public void SpawnByNameGivesAnActiveInstanceOrItsComponent()
	{
		StartGame();
		GameObject coin = m_pool.SpawnGameObjectByName("Coin");
		Assert.True(coin.activeSelf);
		Assert.Equal("Coin(Clone)", coin.name);
		Assert.True(m_pool.SpawnAudioSourceByName("ClickSound").gameObject.activeSelf);
		Assert.True(m_pool.SpawnParticleSystemByName("HitEffect").gameObject.activeSelf);
		// The Coin prefab has no AudioSource, so asking for one gives null.
		Assert.Null(m_pool.SpawnAudioSourceByName("Coin"));
	}

	[Fact]
	public void DespawnPutsObjectsBackUnderTheControllerForReuse()
	{
		StartGame();
		GameObject coin = m_pool.SpawnGameObjectByName("Coin");
		m_pool.DespawnObject(coin);
		Assert.False(coin.activeSelf);
		Assert.Same(m_pool.transform, coin.transform.parent);
		// The same object comes back because a despawned instance is reused before a new one is
		// made.
		Assert.Same(coin, m_pool.SpawnGameObjectByName("Coin"));
		m_pool.SpawnGameObjectByName("HitEffect");
		m_pool.DespawnAllObject();
		Assert.DoesNotContain(Host.s_scene, o => o.activeSelf && o.name.EndsWith("(Clone)"));
	}

	[Fact]
	public void EffectGoesBackWhenStoppedOrAfterFiveSeconds()
	{
		StartGame();
		ParticleSystem effect = m_pool.SpawnParticleSystemByName("HitEffect");
		Host.RunFrame(1);
		effect.Stop();
		// The frame after Stop is the one expected to return the effect; activating it again
		// clears isStopped in the stub.
		Host.RunFrame(1);
		Assert.False(effect.gameObject.activeSelf);
		Assert.Same(m_pool.transform, effect.transform.parent);
		Assert.Same(effect, m_pool.SpawnParticleSystemByName("HitEffect"));
		// With one-second frames, the respawned effect stays active through these five frames and
		// goes back to the pool on the sixth.
		for (int i = 0; i < 5; i++)
			Host.RunFrame(1);
		Assert.True(effect.gameObject.activeSelf);
		Host.RunFrame(1);
		Assert.False(effect.gameObject.activeSelf);
	}

	[Fact]
	public void RewardTipHidesAtStartThenFillsEachReward()
	{
		ChestsRewardTipInfo tip = Program.BuildRewardTip();
		// The first frame is the one expected to hide the tip.
		Host.RunFrame(0.1f);
		Assert.False(tip.gameObject.activeSelf);
		tip.rewardTypeStr = new[] { "2", "0" };
		tip.rewardNumStr = new[] { "x5", "x100" };
		tip.setInfo();
		Sprite[] sprites = RwardTypeSpritControl.s_rwardTypeSpritControl.TypeSprites;
		Assert.Equal("x5", tip.rewardNumText[0].text);
		Assert.Equal("x100", tip.rewardNumText[1].text);
		// Type "2" picks the third sprite and "0" the first, so each type string acts as an index
		// into TypeSprites.
		Assert.Same(sprites[2], tip.rewardImage[0].sprite);
		Assert.Same(sprites[0], tip.rewardImage[1].sprite);
		tip.rewardTypeStr[0] = "gold";
		Assert.Throws<FormatException>(() => tip.setInfo());
	}
}
