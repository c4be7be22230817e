/*
 * Drives the save loader's popups with click and type commands and checks the files it writes
 * under the test's download folder. CreateSave clears the pending items, queues key and value
 * pairs, then names the save in the create popup and confirms. The tests read the file back as
 * UTF-16, or look for popups by their clone paths. Printed lines beginning with game: show what
 * the loader handed back to the game.
 */
using System.IO;
using System.Text;
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class SaveLoaderTests : SceneTest
    {
        private const string Ui = "SaveLoader/UIManager/";

        public SaveLoaderTests()
        {
            // Each test gets the save loader scene built fresh, with its output going to the
            // test's writer.
            Scene.BuildSaveLoader(Output);
        }

        private string SavePath(string name)
        {
            // Matches the download folder that SceneTest sets through GAME_DOWNLOADS_DIR, plus
            // SavesData and a .json file name.
            return Path.Combine(Folder, "Download", "SavesData", name + ".json");
        }

        /// <summary>
        /// items holds key and value in turns, so its length must be even; an odd count reads past
        /// the end of the array and throws.
        /// </summary>
        private void CreateSave(string name, params string[] items)
        {
            // Clearing first keeps items queued by an earlier CreateSave in the same test out of
            // this save.
            Run("call SaveLoader CleanSavesItems");
            for (int i = 0; i < items.Length; i += 2)
            {
                Run("call SaveLoader AddSaveData " + items[i] + " " + items[i + 1]);
            }
            Run("call SaveLoader TryToCreateSaves", "type " + Ui + "CreateSavesPopup(Clone)/inputField " + name, "click " + Ui + "CreateSavesPopup(Clone)/Yes");
        }

        [Fact]
        public void CreateWritesTheItemsAsUtf16JsonAndClosesThePopup()
        {
            CreateSave("slot1", "coins", "100", "level", "3");

            byte[] bytes = File.ReadAllBytes(SavePath("slot1"));
            // The bytes decode as UTF-16 to exactly this JSON, so items keep their queued order
            // and their values are stored as strings.
            Assert.Equal("{\"savesItems\":[{\"Key\":\"coins\",\"Value\":\"100\"},{\"Key\":\"level\",\"Value\":\"3\"}]}", Encoding.Unicode.GetString(bytes));
            Assert.Null(Engine.Find(Ui + "CreateSavesPopup(Clone)"));
        }

        [Fact]
        public void CreateNoContinuesTheGameAndWritesNothing()
        {
            string printed = Run("call SaveLoader TryToCreateSaves", "click " + Ui + "CreateSavesPopup(Clone)/No");

            Assert.Contains("game: continue", printed);
            Assert.Null(Engine.Find(Ui + "CreateSavesPopup(Clone)"));
            // Passes when the folder was never made or holds no files.
            Assert.False(Directory.Exists(Path.Combine(Folder, "Download", "SavesData")) && Directory.GetFiles(Path.Combine(Folder, "Download", "SavesData")).Length > 0);
        }

        [Fact]
        public void CreatingAnExistingNameAsksBeforeOverwriting()
        {
            CreateSave("slot1", "coins", "100");
            string before = File.ReadAllText(SavePath("slot1"), Encoding.Unicode);

            CreateSave("slot1", "coins", "5");
            // A second save under an existing name stops at the rewrite popup instead of writing.
            Assert.NotNull(Engine.Find(Ui + "RewriteSavesPopup(Clone)"));
            Run("click " + Ui + "RewriteSavesPopup(Clone)/No");
            Assert.Null(Engine.Find(Ui + "RewriteSavesPopup(Clone)"));
            Assert.Equal(before, File.ReadAllText(SavePath("slot1"), Encoding.Unicode));

            CreateSave("slot1", "coins", "5");
            Run("click " + Ui + "RewriteSavesPopup(Clone)/Yes");
            Assert.Contains("\"Value\":\"5\"", File.ReadAllText(SavePath("slot1"), Encoding.Unicode));
        }

        [Fact]
        public void LoadHandsTheSavedItemsToTheGame()
        {
            CreateSave("slot1", "coins", "100", "level", "3");

            string printed = Run("call SaveLoader TryToLoadSaves", "type " + Ui + "LoadSavesPopup(Clone)/inputField slot1", "click " + Ui + "LoadSavesPopup(Clone)/Yes");
            Assert.Contains("game: saves loaded {coins=100, level=3}", printed);

            // The load popup is still open after Yes, and its No tells the game to continue.
            Assert.Contains("game: continue", Run("click " + Ui + "LoadSavesPopup(Clone)/No"));
        }

        [Fact]
        public void LoadingAMissingNameOpensTheNotExistsPopupUntilItsOk()
        {
            string printed = Run("call SaveLoader TryToLoadSaves", "type " + Ui + "LoadSavesPopup(Clone)/inputField nothing", "click " + Ui + "LoadSavesPopup(Clone)/Yes");

            Assert.DoesNotContain("saves loaded", printed);
            Assert.NotNull(Engine.Find(Ui + "SavesNotExistsPopup(Clone)"));
            Run("click " + Ui + "SavesNotExistsPopup(Clone)/OK");
            Assert.Null(Engine.Find(Ui + "SavesNotExistsPopup(Clone)"));
        }
    }
}
