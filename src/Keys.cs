/// <summary>
/// Holds string constants used as storage keys, as in UserData.SetInt(Keys.ShowTowerUpgradeHelp, 1)
/// in UpgradeTowerHelp.NeverShow. Each value is the same text as its constant's name, so renaming a
/// constant leaves the stored key unchanged. Changing a value does change the key, so anything
/// saved under the old text would be read and written under a different key from then on. Two
/// constants with the same value would share one stored entry; every value here is distinct.
/// </summary>
public static class Keys
{
    public const string GameFirstStart          = "GameFirstStart";
    public const string CoinsPrefs              = "CoinsPrefs";
    public const string DiamondsPrefs           = "DiamondsPrefs";
    public const string HealUnitsPrefs          = "HealUnitsPrefs";
    public const string AirStrikePrefs          = "AirStrikePrefs";
    public const string SolidersCallPrefs       = "SolidersCallPrefs";
    public const string BuildBoxPrefs           = "BuildBoxPrefs";
    public const string MaxLevelCompleted       = "MaxLevelCompleted";
    public const string LevelCompletedStars     = "LevelCompletedStars";
    public const string LevelCompletedDifficulty= "LevelCompletedDifficulty";
    public const string CurrentDifficulty       = "CurrentDifficulty";
    public const string CurrentDifficultyCustom = "CurrentDifficultyCustom";
    public const string CurrentLevel            = "CurrentLevel";
    public const string HeroAvailable           = "HeroAvailable";
    public const string HeroInUseOne            = "HeroInUseOne";
    public const string HeroInUseTwo            = "HeroInUseTwo";
    public const string HeroLevel               = "HeroLevel";
    public const string HeroExp                 = "HeroExp";
    public const string MaxLevelPlasma          = "MaxLevelPlasma";
    public const string MaxLevelCannon          = "MaxLevelCannon";
    public const string MaxLevelTesla           = "MaxLevelTesla";
    public const string MaxLevelSoliders        = "MaxLevelSoliders";
    public const string MaxWaveEndlessMode      = "MaxWaveEndlessMode";
    public const string WikiHint                = "WikiHint";
    public const string HeroWalked              = "HeroWalked";
    public const string TowerBuilt              = "TowerBuilt";
    public const string FreezeTip               = "FreezeTip";
    public const string FreezeDestroyTip        = "FreezeDestroyTip";
    public const string NewEnemysTip            = "NewEnemysTip";
    public const string MusicMute               = "MusicMute";
    public const string FXMute                  = "FXMute";
    public const string MusicVolume             = "MusicVolume";
    public const string FXVolume                = "FXVolume";
    public const string MainMenuTimes           = "MainMenuTimes";
    public const string NoAds                   = "NoAds";
    public const string RatedGame               = "RatedGame";
    public const string ShowTowerUpgradeHelp    = "ShowTowerUpgradeHelp";
}
