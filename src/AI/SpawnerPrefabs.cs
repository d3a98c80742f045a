using UnityEngine;

namespace AI
{
    /// <summary>
    /// Weighted random choice among a spawner's prefabs.
    /// </summary>
    public static class SpawnerPrefabs
    {
        /// <summary>
        /// Each prefab is picked with probability weight / total weight; entries without a prefab
        /// or with a weight of zero or less are never picked. Null when nothing can be picked.
        /// </summary>
        public static GameObject Choose(SpawnProbability[] prefabs)
        {
            int total = 0;

            foreach (SpawnProbability entry in prefabs)
                total += Weight(entry);

            if (total == 0)
                return null;

            int roll = Random.Range(0, total);

            foreach (SpawnProbability entry in prefabs)
            {
                roll -= Weight(entry);

                if (roll < 0)
                    return entry.Prefab;
            }

            return null;
        }

        private static int Weight(SpawnProbability entry)
        {
            return entry.Prefab != null && entry.Probability > 0 ? entry.Probability : 0;
        }
    }
}
