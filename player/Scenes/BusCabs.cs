using UnityEngine;

namespace Player
{
    /// <summary>
    /// The cab script of each bus model (LAZ695, PAZ672, PAZ3205, Icarus260, CitaroK,
    /// MANLionsCoach, Sprinter) with the lamps, gauges and dashboard objects it uses.
    /// </summary>
    public static class BusCabs
    {
        public static void Wire(GameObject bus, BusControl bc, BusPrefabs.Model model)
        {
        }
    }
}
