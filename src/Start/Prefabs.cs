// The start: the prefabs that ReferanceHandler's fields and GameHandler.HerosPrefabs hold, built in code as
// inactive GameObjects under a given parent, with the game's components and blank placeholder art.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

public static class Prefabs
{
	// InputHandler dispatches taps by layer: 9 towers, 10 units.
	const int TowerLayer = 9, UnitLayer = 10;

	// Effects that put themselves away after these seconds (ParticleSystemHelper). The build bar shows while
	// a tower rises (TowerBase._AnimationUpDownTime).
	static readonly Dictionary<string, float> Effects = new Dictionary<string, float>
	{
		{ "CannonBulletMuzz", 0.3f }, { "CannonBulletHitEffect", 1f }, { "TeleportEffect", 1f },
		{ "FreezerBulletMuzz", 0.3f }, { "FreezerBulletHitEffect", 1f }, { "ReviveAura", 1.5f },
		{ "SoliderBulletMuzz", 0.3f }, { "SoliderBulletHitEffect", 0.5f }, { "GirlHeroExplosion", 1f },
		{ "GirlHeroMuzzFlash", 0.3f }, { "MissleBoostEffect", 1.5f }, { "FreezeBoostEffect", 1.5f },
		{ "HealBoostEffect", 1.5f }, { "BuildBar", TowerBase._AnimationUpDownTime },
	};

	// Objects that the code that takes them from the pool also puts away (projectiles, markers, blocks).
	static readonly string[] Plain =
	{
		"CannonBullet", "FreezerBullet", "SoliderBullet", "GirlHeroBullet", "GirlHeroBulletBlue", "MaleHeroGranade",
		"Shadow", "Rip", "UnitSelectionIndication", "MissleBoostObject", "RedPointerIndiscation", "Parachute",
		"TowerFreezeBlock",
	};

	public static void Fill(ReferanceHandler referance, Transform root)
	{
		referance.CannonTower = Towers("CannonTower", typeof(TowerCannon), TowerValues.TowerType.Cannon, TowerValues.CannonPrice.Length, root);
		referance.RailgunTower = Towers("RailgunTower", typeof(TowerRailgun), TowerValues.TowerType.Railgun, TowerValues.RailgunPrice.Length, root);
		referance.TeslaTower = Towers("TeslaTower", typeof(TowerTesla), TowerValues.TowerType.Tesla, TowerValues.TeslaPrice.Length, root);
		referance.SoliderTower = Towers("SoliderTower", typeof(TowerSoliders), TowerValues.TowerType.Soliders, TowerValues.SolidersPrice.Length, root);
		referance.BuildTowerPlace = Tower("BuildTowerPlace", typeof(TowerBase), TowerValues.TowerType.Flag, 0, root);

		foreach (var effect in Effects)
		{
			GameObject go = Prefab(effect.Key, root, typeof(Renderer), typeof(ParticleSystem), typeof(ParticleSystemHelper));
			go.GetComponent<ParticleSystemHelper>().Set("_TimeToDisable", effect.Value);
			Assign(referance, go);
		}
		foreach (string name in Plain)
			Assign(referance, Prefab(name, root, typeof(Renderer)));

		// One enemy per UnitType name from SmallEnemyOne on (ReferanceHandler.CreateEnemy reads them by name).
		RuntimeAnimatorController animations = UnitAnimations();
		foreach (UnitValues.UnitType type in Enum.GetValues(typeof(UnitValues.UnitType)))
		{
			if (type < UnitValues.UnitType.SmallEnemyOne)
				continue;
			bool flying = type == UnitValues.UnitType.SmallEnemyFly || type == UnitValues.UnitType.MedEnemyFly;
			GameObject enemy = Unit(type.ToString(), root, type, flying, animations, typeof(EnemyMovement), typeof(UnitEnemy));
			// The tower attackers: "freeze and block towers" and "destroy towers" (UnitValues.EnemyDescriptions).
			if (type == UnitValues.UnitType.MechEnemyOrange)
				enemy.AddComponent<UnitAttackTowerFreeze>().Set("_ProjectileDuration", 2f).Set("_CircleMotion", true);
			if (type == UnitValues.UnitType.MechGreyBlueBoss)
				enemy.AddComponent<UnitAttackTowerDestroy>().Set("_ProjectileDuration", 2f).Set("_CircleMotion", true);
			Assign(referance, enemy);
		}

		// The soldiers of the soldier tower by its level and of the soldiers boost; Level indexes their tables.
		referance.SoliderCall1 = Solider("SoliderCall1", UnitValues.UnitType.SoliderGround, 0, animations, root);
		referance.SoliderCall2 = Solider("SoliderCall2", UnitValues.UnitType.SoliderGround, 1, animations, root);
		referance.SoliderCall3 = Solider("SoliderCall3", UnitValues.UnitType.SoliderGround, 2, animations, root);
		referance.SoliderCallFly = Solider("SoliderCallFly", UnitValues.UnitType.SoliderFly, 3, animations, root);

		referance.SpaceShip = Prefab("SpaceShip", root, typeof(Renderer), typeof(SpaceShipSummonEnemy));
		referance.FatHeroMine = Prefab("FatHeroMine", root, typeof(Renderer), typeof(Mine));
		referance.FadeNumber = Prefab("FadeNumber", root, typeof(RectTransform), typeof(Text), typeof(NumberFade));
		referance.BuildBoxBoostSprite = Prefab("BuildBoxBoostSprite", root, typeof(SpriteRenderer), typeof(BuildBoxSpriteEffect));
		// The "+build box" sprite grows and fades in 0.5 s and stays on; the helper puts it away.
		referance.BuildBoxBoostEffect = Prefab("BuildBoxBoostEffect", root, typeof(SpriteRenderer), typeof(BuildBoxTextEffect), typeof(ParticleSystemHelper));
		referance.BuildBoxBoostEffect.GetComponent<ParticleSystemHelper>().Set("_TimeToDisable", 0.6f);
		foreach (SpriteRenderer sprite in new[] { referance.BuildBoxBoostSprite.GetComponent<SpriteRenderer>(), referance.BuildBoxBoostEffect.GetComponent<SpriteRenderer>() })
			sprite.sprite = new Sprite { name = sprite.gameObject.name };
	}

	// GameHandler.HerosPrefabs, indexed by UnitHero.HeroType. The Girl, Flying and Male special attacks are
	// plain classes that UnitHero makes; the fat hero's mines are a component.
	public static GameObject[] Heroes(Transform root)
	{
		RuntimeAnimatorController animations = UnitAnimations();
		var heroes = new GameObject[Enum.GetValues(typeof(UnitHero.HeroType)).Length];
		foreach (UnitHero.HeroType type in Enum.GetValues(typeof(UnitHero.HeroType)))
		{
			GameObject hero = Unit("Hero" + type, root, UnitValues.UnitType.Hero, type == UnitHero.HeroType.Flying, animations,
				typeof(FriendlyMovement), typeof(UnitFriendlyAttack), typeof(UnitHero), typeof(UnitPathFinding));
			hero.GetComponent<UnitHero>().heroType = type;
			if (type == UnitHero.HeroType.FatMale)
				hero.AddComponent<SpecialAttackFatHero>();
			heroes[(int)type] = hero;
		}
		return heroes;
	}

	static GameObject Prefab(string name, Transform root, params Type[] components)
	{
		GameObject go = Inactive(name, root);
		foreach (Type type in components)
			go.AddComponent(type);
		return go;
	}

	static void Assign(ReferanceHandler referance, GameObject prefab)
	{
		typeof(ReferanceHandler).GetField(prefab.name).SetValue(referance, prefab);
	}

	static GameObject[] Towers(string name, Type component, TowerValues.TowerType type, int levels, Transform root)
	{
		var chain = new GameObject[levels];
		for (int level = 0; level < levels; level++)
			chain[level] = Tower(name + level, component, type, level, root);
		return chain;
	}

	// A tower: its collider on the tower layer, a graphic, and for the shooting towers a "CannonHolder" with one
	// "BulletTransform" per barrel (two from level 2 on).
	static GameObject Tower(string name, Type component, TowerValues.TowerType type, int level, Transform root)
	{
		GameObject tower = Prefab(name, root, typeof(BoxCollider), component);
		tower.layer = TowerLayer;
		var box = tower.GetComponent<BoxCollider>();
		box.center = new Vector3(0, 2, 0);
		box.size = new Vector3(4, 4, 4);
		var towerBase = tower.GetComponent<TowerBase>();
		towerBase.TowerType = type;
		towerBase.TowerUpgradeLevel = level;
		Obj("Graphic", tower.transform, typeof(Renderer));
		if (type == TowerValues.TowerType.Soliders || type == TowerValues.TowerType.Flag)
			return tower;
		Transform holder = Obj("CannonHolder", tower.transform).transform;
		holder.localPosition = new Vector3(0, 2.5f, 0);
		int barrels = level < 2 ? 1 : 2;
		for (int barrel = 0; barrel < barrels; barrel++)
			Obj("BulletTransform", holder).transform.localPosition = new Vector3((barrel - (barrels - 1) / 2f) * 0.8f, 0, 1.5f);
		return tower;
	}

	static GameObject Solider(string name, UnitValues.UnitType type, int level, RuntimeAnimatorController animations, Transform root)
	{
		GameObject solider = Unit(name, root, type, type == UnitValues.UnitType.SoliderFly, animations,
			typeof(FriendlyMovement), typeof(UnitFriendlyAttack), typeof(UnitFriendly));
		solider.GetComponent<UnitFriendlyAttack>().Level = level;
		return solider;
	}

	// A unit: its components and collider on the unit layer, a "Graphic" child with the Renderer, the Animator and
	// UnitAnimatorController, and a "BulletTransform" in front of it.
	static GameObject Unit(string name, Transform root, UnitValues.UnitType type, bool flying, RuntimeAnimatorController animations, params Type[] components)
	{
		GameObject unit = Prefab(name, root, components);
		unit.layer = UnitLayer;
		var box = unit.AddComponent<BoxCollider>();
		box.center = new Vector3(0, 1, 0);
		box.size = new Vector3(1.5f, 2, 1.5f);
		var unitBase = unit.GetComponent<UnitBase>();
		unitBase.UnitType = type;
		unitBase.IsFlying = flying;
		GameObject graphic = Obj("Graphic", unit.transform, typeof(Renderer), typeof(Animator), typeof(UnitAnimatorController));
		graphic.GetComponent<Animator>().runtimeAnimatorController = animations;
		Obj("BulletTransform", graphic.transform).transform.localPosition = new Vector3(0, 1.2f, 0.8f);
		return unit;
	}

	// The clips that the Animator picks by the run/shoot/dead flags; UnitAnimatorController adds the shoot
	// events to "shoot" (at 1/5 and 1/2 of it) and the end event to "idle".
	static RuntimeAnimatorController UnitAnimations()
	{
		var clips = new List<AnimationClip>();
		foreach (var clip in new Dictionary<string, float> { { "idle", 2f }, { "run", 0.8f }, { "shoot", 0.6f }, { "dead", 1.5f } })
			clips.Add(new AnimationClip { name = clip.Key, length = clip.Value });
		return new RuntimeAnimatorController { name = "Unit", animationClips = clips.ToArray() };
	}
}
