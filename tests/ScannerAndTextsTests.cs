/*
 * Tests device detection driven by the SCANNER_DEVICE environment variable, the loading of every
 * UI text from embedded resources, and language switching in the scan window. DeviceInfo and
 * StringTable hold static state, so each test sets what it needs before asserting.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BraviTra.Tests
{
    public class ScannerAndTextsTests
    {
        [Fact]
        public void CheckDevice_FindsTheSimulatedScannerOnlyWhenPluggedIn()
        {
            try
            {
                Environment.SetEnvironmentVariable("SCANNER_DEVICE", "25E0:3SH10AUS0001:/dev/ttyS7");
                Assert.True(DeviceInfo.Check_Device());
                Assert.Equal("Handheld 1.0", DeviceInfo.type);
                Assert.Equal("/dev/ttyS7", DeviceInfo.ComPort);
                Assert.Equal("US", DeviceInfo.SerialNumber.Substring(6, 2));
                Assert.False(DeviceInfo.IsHID);

                Environment.SetEnvironmentVariable("SCANNER_DEVICE", "25E1:3SH10AEU0002:/dev/ttyS8");
                Assert.True(DeviceInfo.Check_Device());
                Assert.Equal("3SH1AAEU0002", DeviceInfo.SerialNumber);

                // With the variable removed, Check_Device must return false and also reset
                // connected and SerialNumber, so values from the earlier calls cannot leak
                // through.
                Environment.SetEnvironmentVariable("SCANNER_DEVICE", null);
                Assert.False(DeviceInfo.Check_Device());
                Assert.False(DeviceInfo.connected);
                Assert.Null(DeviceInfo.SerialNumber);
            }
            finally
            {
                // Cleared in finally so that a failed assertion never leaves a simulated device
                // visible to later tests in the same process.
                Environment.SetEnvironmentVariable("SCANNER_DEVICE", null);
            }
        }

        [Fact]
        public void GetString_FillsEveryTextFromTheEmbeddedResources()
        {
            StringTable.GetString("en-US");

            FieldInfo[] texts = typeof(StringTable).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(string)).ToArray();
            // Assert.All passes on an empty array, so this guard catches a reflection query that
            // matches nothing; each field's name is its failure message.
            Assert.True(texts.Length > 150);
            Assert.All(texts, f => Assert.False(string.IsNullOrEmpty((string)f.GetValue(null)), f.Name));
            Assert.Equal("OK", StringTable.btn_ok);
            Assert.Contains("Privacy Policy", StringTable.lb_GDPR);

            Assert.NotNull(Properties.Resources.btn_start);
            Assert.NotNull(Properties.Resources.startscan);
        }

        [Fact]
        public void LanguageMenu_ShowsEachLanguagesTexts_AndAnUnlistedCodeGivesEnglish()
        {
            ScanWindowTests.FirstRun();
            using (Form_Scan form = new Form_Scan())
            {
                Label choice = (Label)ScanWindowTests.Field(form, "lb_language1");
                Button start = (Button)ScanWindowTests.Field(form, "btn_start");
                string[] languages = { "繁體中文", "簡体中文", "日本語", "한국어", "Español", "Italiano", "Français", "Deutsch", "Русский", "Português" };
                string[] seen = new string[languages.Length];
                for (int i = 0; i < languages.Length; i++)
                {
                    choice.Text = languages[i];
                    // Each click must update StringTable.lb_languages and retranslate the start
                    // button; seen[7] holds the text for Deutsch.
                    ScanWindowTests.Call(form, "lb_language_Click", choice, EventArgs.Empty);
                    Assert.Equal(languages[i], StringTable.lb_languages);
                    seen[i] = start.Text;
                }
                Assert.Equal("Scan starten", seen[7]);
                Assert.Equal(languages.Length, seen.Distinct().Count());
                Assert.DoesNotContain("Start scan", seen);

                // pt-BR falls back to English even though Português appears in the menu, so the
                // menu label and the culture code map differently.
                ScanWindowTests.Call(form, "Set_Text", "pt-BR");
                Assert.Equal("Start scan", start.Text);
                Assert.Equal("English", StringTable.lb_languages);
            }
        }
    }
}
