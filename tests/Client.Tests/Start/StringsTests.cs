/*
 * Checks that boot, base and loading strings, result texts and UI labels come from the English
 * locale files under the boot folders. It also builds a tiny GameObject tree in the shape of a
 * dialog prefab and lets UILocalizeTool fill its label.
 */
using EvteVex;
using UnityEngine;
using Xunit;

namespace Client.Tests.Start
{
    /// <summary>Boot, base and loading strings, result texts and UI labels from the locale files.</summary>
    public class StringsTests
    {
        [Fact]
        public void StringsComeFromTheLocaleFilesOfTheBootLanguage()
        {
            FrameLoop.Reset();
            using (var boot = new BootFolders())
            {
                Assert.Equal("EN", AppConfig.path_context.res_lang);
                Locale locale = Bean<Locale>.Instance;
                Assert.True(locale.InitBoot());
                Assert.True(locale.InitLocal());
                Assert.Equal("Starting...", locale.GetBootString("BOOTUPING"));
                // An unknown boot key gives null, not an empty string.
                Assert.Null(locale.GetBootString("NO_SUCH_KEY"));
                Assert.Equal("Client", locale.GetBaseString("APP_NAME"));
                Assert.Contains("ui_login", locale.UIFirstLevelDic.Keys);
                Assert.Contains(locale.GetRandomLoadingTextString(), new[]
                {
                    "Stay close to your team in dungeons.", "Rest in town to recover your strength.", "Daily tasks reset every morning.",
                });
                Assert.Equal("Update failed: the package could not be unpacked.", ErrorMan.FormatResult(Result.UpdateFail_UnZip));
                // The state number is formatted into the result's text.
                Assert.Equal("Failed to create the state 7", new DFException(Result.BadCreation, 7).Message);

                UILocalizeTool tool = Bean<UILocalizeTool>.Instance;
                tool.ReadUIStringLablInfo();
                // The tree named ui_hint, root, Select and Info_Label2 mirrors a dialog's label
                // path, so ResetUILabelInfo finds the label and sets its text from the label
                // table.
                var dialog = new GameObject("ui_hint");
                var root = new GameObject("root");
                root.transform.parent = dialog.transform;
                var select = new GameObject("Select");
                select.transform.parent = root.transform;
                var title = new GameObject("Info_Label2");
                title.transform.parent = select.transform;
                UILabel label = title.AddComponent<UILabel>();
                tool.ResetUILabelInfo(dialog);
                Assert.Equal("Hint", label.text);
            }
        }
    }
}
