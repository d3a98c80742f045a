/*
 * Loads the station URL list used by the radio classes from Stations.txt in StreamingAssets,
 * creating the file from a built-in list when it is missing. The list is static, so Length and
 * GetStationAt serve every component once an Awake has filled it; Radio and InputTune read Length
 * in Start, which runs after Awake. Doctor then swaps listed outdated URLs for their replacements,
 * both in memory and in the file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using UnityEngine;

namespace Radio
{
    public class RadioStationsTxt : MonoBehaviour
    {
        private static List<string> stations;

        private readonly string path = Application.streamingAssetsPath + "/Stations.txt";

        public static int Length
        {
            get { return stations.Count; }
        }

        private void Awake()
        {
            if (File.Exists(path))
            {
                // Each line is one station in order, blank lines included. The line's index is
                // what Radio's tune value maps to.
                stations = File.ReadAllLines(path).ToList();
            }
            else
            {
                stations = new List<string>();
                stations.Add("http://77.244.212.91:8010/svoe-320.mp3");
                stations.Add("http://chanson.hostingradio.ru:8041/chanson128.mp3");
                stations.Add("http://95.188.107.89:8008/M-Radio.mp3");
                stations.Add("http://84.53.209.253:8080/dacha-msk-main");
                stations.Add("http://91.203.176.214:8000/vesnafm");
                stations.Add("http://air.volna.top/RusRock");
                stations.Add("http://ice912.echo.msk.ru:9120/24.aac");
                stations.Add("http://ic2.101.ru:8000/v5_1");
                // AppendAllLines creates the missing file, so later runs read this list back from
                // it.
                File.AppendAllLines(path, stations);
            }
            Doctor();
        }
        
        public string GetStationAt(int num)
        {
            // Clamps out-of-range indices to the first or last entry: with 8 stations, -1 → 0 and
            // 8 → 7. An empty list still throws.
            if(num < 0)
            {
                num = 0;
            }
            if(num >= stations.Count)
            {
                num = stations.Count - 1;
            }
            return stations[num];
        }

        private void Doctor()
        {
            // Pairs of outdated and replacement URLs. Every loaded entry is checked against every
            // pair.
            OldNewStantion[] oldToNewStation = new OldNewStantion[]
            {
                new OldNewStantion("http://95.188.107.89:8008/M-Radio.mp3",
                                    "http://62.109.3.230/gameplay.mp3")
            };

            //Замена найденой радиостанции на новую в списке
            for (int i = 0; i < stations.Count; i++)
            {
                for (int j = 0; j < oldToNewStation.Length; j++)
                {
                    if (stations[i].Equals(oldToNewStation[j].oldStation))
                    {
                        stations[i] = oldToNewStation[j].newStation;
                        // Rewrites the file as well, so the replacement persists to later runs.
                        ReplaceInFile(oldToNewStation[j]);
                    }
                }
            }
        }

        private void ReplaceInFile(OldNewStantion oldNewStantion)
        {
            string text;
            using (StreamReader streamReader = File.OpenText(path))
            {
                text = streamReader.ReadToEnd();
            }

            // string.Replace swaps every occurrence in the file text, not just the matching line.
            text = text.Replace(oldNewStantion.oldStation, oldNewStantion.newStation);

            using (StreamWriter writer = new StreamWriter(path))
            {
                writer.Write(text);
                writer.Flush();
            }
        }

        private struct OldNewStantion
        {
            public string oldStation;
            public string newStation;

            public OldNewStantion(string oldStation, string newStation)
            {
                this.oldStation = oldStation;
                this.newStation = newStation;
            }
        }
    }
}
