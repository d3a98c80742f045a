/*
 * Checks that loading the first scene copies settings found in PlayerPrefs into FileBasedPrefs and
 * adds no key that was never set.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
    public class SavesRecoverTests
    {
        [Fact]
        public void OldSettingsAreCopiedWithoutOverwritingNewOnes()
        {
            Host.Reset();
            PlayerPrefs.SetString("language", "ru");
            PlayerPrefs.SetInt("ShadowProjection", 0);
            PlayerPrefs.SetFloat("MouseSens", 2.5f);
            PlayerPrefs.SetInt("QualityLevel", 1);
            // QualityLevel is in both stores with different values, so the 4 read back shows that
            // a value already in FileBasedPrefs is kept over the old 1.
            FileBasedPrefs.SetInt("QualityLevel", 4);
            Player.Scenes.RegisterAll();
            Host.LoadFirstScene();

            Assert.Equal("ru", FileBasedPrefs.GetString("language", ""));
            Assert.Equal(0, FileBasedPrefs.GetInt("ShadowProjection", 1));
            Assert.Equal(2.5f, FileBasedPrefs.GetFloat("MouseSens", 0f));
            Assert.Equal(4, FileBasedPrefs.GetInt("QualityLevel", 0));
            Assert.False(FileBasedPrefs.HasKey("Bloom"));
        }
    }
}
