/*
 * Holds game progress in static fields, so it lasts across scene loads and is shared by every
 * activator. Collecting each of the four chests sets its flag, and once all four are set,
 * timeFreezed is set. ResetState returns everything to a fresh game, and SetEndGame marks all four
 * chests at once.
 */
namespace Logic.Activators
{
    public static class GameState
    {
        /// <summary>
        /// Chest puzzle progress from 0 to 4. ChestLocationController resets values of 3 or below
        /// to 0 when its scene loads.
        /// </summary>
        public static int chestAreaState = 0;

        public static bool gigglingChestCollected;
        
        public static bool forestChestCollected;

        public static bool crossroadsChestCollected;

        public static bool lakeChestCollected;

        /// <summary>
        /// Set true here by CheckAndFreezeTime once all four chests are collected, and cleared by
        /// ResetState.
        /// </summary>
        public static bool timeFreezed = false;

        public static void CollectLakeChest()
        {
            lakeChestCollected = true;

            CheckAndFreezeTime();
        }
        
        public static void CollectForestChest()
        {
            forestChestCollected = true;

            CheckAndFreezeTime();
        }
        
        public static void CollectGigglingChest()
        {
            gigglingChestCollected = true;

            CheckAndFreezeTime();
        }
        
        public static void CollectCrossroadChest()
        {
            crossroadsChestCollected = true;

            CheckAndFreezeTime();
        }

        /// <summary>
        /// Nothing here sets it back to false, so further collections after the end game leave it
        /// set.
        /// </summary>
        private static void CheckAndFreezeTime()
        {
            if (IsEndGame())
            {
                timeFreezed = true;
            }
        }

        public static void SetEndGame()
        {
            gigglingChestCollected = true;
            forestChestCollected = true;
            crossroadsChestCollected = true;
            lakeChestCollected = true;
            CheckAndFreezeTime();
        }
        
        /// <summary>
        /// True only when all four chest flags are set. MainHubController uses this to swap the
        /// clock for the door.
        /// </summary>
        public static bool IsEndGame()
        {
            return gigglingChestCollected && forestChestCollected && crossroadsChestCollected && lakeChestCollected;
        }

        public static void ResetState()
        {
            chestAreaState = 0;
            timeFreezed = false;
            gigglingChestCollected = false;
            forestChestCollected = false;
            crossroadsChestCollected = false;
            lakeChestCollected = false;
        }
    }
}
