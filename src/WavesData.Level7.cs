/*
 * Builds the enemy data for one level as a list of seven waves, each wave a flat list of EnemyData
 * entries. Level7 creates each wave with a collection initializer and appends it to the outer
 * list, then reuses one local variable for the next wave, so the order of the Add calls sets the
 * wave order. Every entry passes a UnitValues.UnitType, a float and an int to the EnemyData
 * constructor. In this level the float runs from 0 to 22 and the int is only 0 or 1. Nothing is
 * cached, so every call returns newly built lists.
 */
using System.Collections.Generic;

    public static partial class WavesData
    {
        /// <summary>
        /// Returns a list of seven waves: index 0 is the first wave built below and index 6 the
        /// last. The method takes no parameters and reads no fields, so its result depends only on
        /// the literals written here. Wave sizes do not rise steadily; in order they hold 17, 38,
        /// 24, 22, 50, 36 and 46 entries.
        /// </summary>
        static List<List<EnemyData>> Level7()
        {
            // Outer list that receives each finished wave. The order of the Add calls below is the
            // only thing that decides which wave sits at which index.
            List<List<EnemyData>> levelWaves = new List<List<EnemyData>>();
            // Reused for every wave. Each wave is assigned a new list here rather than clearing
            // the old one, because the outer list keeps the reference it was given. Calling Clear
            // on this variable after an Add would also empty the wave already stored.
            List<EnemyData> enemyWave;

            // First wave, 17 entries: 8 with int 0 and 9 with int 1, and unlike the later waves
            // the two groups hold different types. Floats are 0 for the leading units, 8 to 10.5
            // in steps of 0.5 for the MechEnemyGreen runs, and 20 for the flying units. The list
            // is not sorted by the float: the int-0 group ends at 20 and the int-1 group then
            // restarts at 0.
            enemyWave = new List<EnemyData>
            {
                new EnemyData(UnitValues.UnitType.BigEnemyOne, 0f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 8f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 8.5f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 9f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 9.5f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 10f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 10.5f, 0),
                new EnemyData(UnitValues.UnitType.MedEnemyFly, 20f, 0),

                new EnemyData(UnitValues.UnitType.MedEnemyOne, 0f, 1),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 0f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 8f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 8.5f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 9f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 9.5f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 10f, 1),
                new EnemyData(UnitValues.UnitType.SmallEnemyFly, 20f, 1),
                new EnemyData(UnitValues.UnitType.SmallEnemyFly, 20f, 1)
            };

            // Appending here makes this wave index 0 of the result.
            levelWaves.Add(enemyWave);

            // Second wave, 38 entries, mirrored exactly between int 0 and int 1 with 19 each. It
            // opens with four MedEnemyFly at 0. SmallEnemyFly follow in three bursts of four,
            // spaced 0.5 apart and starting at 2, 6 and 10 (2 to 3.5, 6 to 7.5, 10 to 11.5). Five
            // MechEnemyGreen per side close the wave from 10 to 12. The trailing comma after the
            // last entry is allowed in C# collection initializers and changes nothing.
            enemyWave = new List<EnemyData>()
            {
                new EnemyData(UnitValues.UnitType.MedEnemyFly, 0f, 0),
                new EnemyData(UnitValues.UnitType.MedEnemyFly, 0f, 0),
                new EnemyData(UnitValues.UnitType.MedEnemyFly, 0f, 1),
                new EnemyData(UnitValues.UnitType.MedEnemyFly, 0f, 1),

                new EnemyData(UnitValues.UnitType.SmallEnemyFly, 2f, 1),
                new EnemyData(UnitValues.UnitType.SmallEnemyFly, 2.5f, 1),
                new EnemyData(UnitValues.UnitType.SmallEnemyFly, 3f, 1),
                new EnemyData(UnitValues.UnitType.SmallEnemyFly, 3.5f, 1),
                new EnemyData(UnitValues.UnitType.SmallEnemyFly, 6f, 1),
                new EnemyData(UnitValues.UnitType.SmallEnemyFly, 6.5f, 1),
                new EnemyData(UnitValues.UnitType.SmallEnemyFly, 7f, 1),
                new EnemyData(UnitValues.UnitType.SmallEnemyFly, 7.5f, 1),
                new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10f, 1),
                new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10.5f, 1),
                new EnemyData(UnitValues.UnitType.SmallEnemyFly, 11f, 1),
                new EnemyData(UnitValues.UnitType.SmallEnemyFly, 11.5f, 1),

                new EnemyData(UnitValues.UnitType.SmallEnemyFly, 2f, 0),
                new EnemyData(UnitValues.UnitType.SmallEnemyFly, 2.5f, 0),
                new EnemyData(UnitValues.UnitType.SmallEnemyFly, 3f, 0),
                new EnemyData(UnitValues.UnitType.SmallEnemyFly, 3.5f, 0),
                new EnemyData(UnitValues.UnitType.SmallEnemyFly, 6f, 0),
                new EnemyData(UnitValues.UnitType.SmallEnemyFly, 6.5f, 0),
                new EnemyData(UnitValues.UnitType.SmallEnemyFly, 7f, 0),
                new EnemyData(UnitValues.UnitType.SmallEnemyFly, 7.5f, 0),
                new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10f, 0),
                new EnemyData(UnitValues.UnitType.SmallEnemyFly, 10.5f, 0),
                new EnemyData(UnitValues.UnitType.SmallEnemyFly, 11f, 0),
                new EnemyData(UnitValues.UnitType.SmallEnemyFly, 11.5f, 0),

                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 10f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 10.5f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 11f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 11.5f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12f, 1),

                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 10f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 10.5f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 11f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 11.5f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12f, 0),
            };

            // Stored as index 1; the next line replaces only the local reference, not the stored
            // wave.
            levelWaves.Add(enemyWave);
            // Third wave, 24 entries, 12 per int value. It has one BigEnemyOne per side at 0. Six
            // MedEnemyOne per side come at 4, 4, 5, 5, 6 and 7; a repeated float means two entries
            // with identical arguments. Five MechEnemyGreen per side follow at 13, 13, 14, 14 and
            // 15.
            enemyWave = new List<EnemyData>()
            {
                new EnemyData(UnitValues.UnitType.BigEnemyOne, 0f, 0),
                new EnemyData(UnitValues.UnitType.BigEnemyOne, 0f, 1),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 4f, 1),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 4f, 1),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 5f, 1),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 5f, 1),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 6f, 1),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 7f, 1),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 4f, 0),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 4f, 0),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 5f, 0),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 5f, 0),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 6f, 0),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 7f, 0),

                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 13f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 13f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 14f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 14f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 15f, 1),

                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 13f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 13f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 14f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 14f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 15f, 0),
            };
            // Stored as index 2.
            levelWaves.Add(enemyWave);

            // Fourth wave, 22 entries, 11 per int value. Each side gets one BigEnemyOne at 0, one
            // SniperEnemy at 4 and another at 12. MechEnemyGreen come in pairs at 8, 9, 13 and 14,
            // so no MechEnemyGreen has a float between 9 and 13.
            enemyWave = new List<EnemyData>()
            {
                new EnemyData(UnitValues.UnitType.BigEnemyOne, 0f, 0),
                new EnemyData(UnitValues.UnitType.BigEnemyOne, 0f, 1),
                new EnemyData(UnitValues.UnitType.SniperEnemy, 4f, 1),
                new EnemyData(UnitValues.UnitType.SniperEnemy, 4f, 0),

                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 8f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 8f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 9f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 9f, 1),

                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 8f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 8f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 9f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 9f, 0),

                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 13f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 13f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 14f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 14f, 1),

                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 13f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 13f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 14f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 14f, 0),

                new EnemyData(UnitValues.UnitType.SniperEnemy, 12f, 1),
                new EnemyData(UnitValues.UnitType.SniperEnemy, 12f, 0),
            };
            // Stored as index 3.
            levelWaves.Add(enemyWave);
            // Fifth and largest wave, 50 entries. Each int value gets 21 MechEnemyGreen in three
            // runs of the same shape, set 6 apart: 0, 0, 1, 1, 2, 2, 3, then 6 to 9, then 12 to
            // 15. Four MedEnemyFly per side follow at 20, 20, 22 and 22. All int-0 MechEnemyGreen
            // are listed before the int-1 ones, so entries that share a float value are not next
            // to each other in the list.
            enemyWave = new List<EnemyData>()
            {
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 0f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 0f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 1f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 1f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 2f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 2f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 3f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 7f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 7f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 8f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 8f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 9f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 13f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 13f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 14f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 14f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 15f, 0),

                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 0f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 0f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 1f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 1f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 2f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 2f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 3f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 7f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 7f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 8f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 8f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 9f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 13f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 13f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 14f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 14f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 15f, 1),

                new EnemyData(UnitValues.UnitType.MedEnemyFly, 20f, 0),
                new EnemyData(UnitValues.UnitType.MedEnemyFly, 20f, 0),
                new EnemyData(UnitValues.UnitType.MedEnemyFly, 22f, 0),
                new EnemyData(UnitValues.UnitType.MedEnemyFly, 22f, 0),
                new EnemyData(UnitValues.UnitType.MedEnemyFly, 20f, 1),
                new EnemyData(UnitValues.UnitType.MedEnemyFly, 20f, 1),
                new EnemyData(UnitValues.UnitType.MedEnemyFly, 22f, 1),
                new EnemyData(UnitValues.UnitType.MedEnemyFly, 22f, 1)
            };
            // Stored as index 4.
            levelWaves.Add(enemyWave);
            // Sixth wave, 36 entries, 18 per int value, built from one block repeated with every
            // float shifted by 12. The first block has, per side, one BigEnemyOne at 0, one
            // SniperEnemy at 2 and seven MedEnemyOne at 4, 4, 5, 5, 6, 6, 7. The second block has
            // the same types at 12, 14 and 16 to 19. Editing one block without the other breaks
            // that exact 12 offset.
            enemyWave = new List<EnemyData>
            {
                new EnemyData(UnitValues.UnitType.BigEnemyOne, 0f, 0),
                new EnemyData(UnitValues.UnitType.BigEnemyOne, 0f, 1),
                new EnemyData(UnitValues.UnitType.SniperEnemy, 2f, 1),
                new EnemyData(UnitValues.UnitType.SniperEnemy, 2f, 0),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 4f, 1),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 4f, 1),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 5f, 1),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 5f, 1),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 6f, 1),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 6f, 1),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 7f, 1),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 4f, 0),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 4f, 0),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 5f, 0),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 5f, 0),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 6f, 0),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 6f, 0),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 7f, 0),
                new EnemyData(UnitValues.UnitType.BigEnemyOne, 12f, 0),
                new EnemyData(UnitValues.UnitType.BigEnemyOne, 12f, 1),
                new EnemyData(UnitValues.UnitType.SniperEnemy, 14f, 1),
                new EnemyData(UnitValues.UnitType.SniperEnemy, 14f, 0),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 16f, 1),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 16f, 1),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 17f, 1),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 17f, 1),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 18f, 1),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 18f, 1),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 19f, 1),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 16f, 0),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 16f, 0),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 17f, 0),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 17f, 0),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 18f, 0),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 18f, 0),
                new EnemyData(UnitValues.UnitType.MedEnemyOne, 19f, 0)
            };
            // Stored as index 5.
            levelWaves.Add(enemyWave);
            // Seventh wave, 46 entries, 23 per int value. Each side has a SniperEnemy at 0 and
            // another at 12, and two MedEnemyFly at 20 and 22. Each side also has nineteen
            // MechEnemyGreen: 0, 0, 1, 1, 2, 2, 3, then pairs at 6, 7, 8, 12, 13 and 14. These
            // runs follow the fifth wave's shape but leave out its single entries at 9 and 15.
            enemyWave = new List<EnemyData>()
            {
                new EnemyData(UnitValues.UnitType.SniperEnemy, 0f, 1),
                new EnemyData(UnitValues.UnitType.SniperEnemy, 0f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 0f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 0f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 1f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 1f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 2f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 2f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 3f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 7f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 7f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 8f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 8f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 13f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 13f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 14f, 0),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 14f, 0),

                new EnemyData(UnitValues.UnitType.SniperEnemy, 12f, 1),
                new EnemyData(UnitValues.UnitType.SniperEnemy, 12f, 0),

                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 0f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 0f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 1f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 1f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 2f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 2f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 3f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 6f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 7f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 7f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 8f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 8f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 12f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 13f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 13f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 14f, 1),
                new EnemyData(UnitValues.UnitType.MechEnemyGreen, 14f, 1),

                new EnemyData(UnitValues.UnitType.MedEnemyFly, 20f, 0),
                new EnemyData(UnitValues.UnitType.MedEnemyFly, 22f, 0),
                new EnemyData(UnitValues.UnitType.MedEnemyFly, 20f, 1),
                new EnemyData(UnitValues.UnitType.MedEnemyFly, 22f, 1),
            };
            // Stored as index 6, the last wave of the level.
            levelWaves.Add(enemyWave);
            // The outer list and every inner list go to the caller, and this method keeps no
            // reference to them after returning. Changes the caller makes therefore never reach a
            // later call, which builds everything again.
            return levelWaves;

        }
    }
