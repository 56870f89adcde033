/*
 * Takes the static folder manager through the temporary folder's life: creating it, clearing it
 * with ClearFolder, and the emptying done by InitAppFolders and UninitAppFolders.
 */
using System.IO;
using calravia.common.BTLocalizer.Managers;
using calravia.common.utils;
using Xunit;

namespace calravia.Tests.Part005
{
    public class AppFolderManagerTests
    {
        [Fact]
        public void CreatesItsTemporaryFolderAndEmptiesIt()
        {
            // Straight to CreateFolder: the manager sets itself up on first use.
            AppFolderManager.CreateFolder(FolderType.tmpFolder);
            string tmp = AppFolderManager.GetFolder(FolderType.tmpFolder);
            Assert.True(Directory.Exists(tmp));
            Assert.Equal("tmp", Path.GetFileName(tmp));

            File.WriteAllText(Path.Combine(tmp, "a.txt"), "x");
            Directory.CreateDirectory(Path.Combine(tmp, "sub"));
            File.WriteAllText(Path.Combine(tmp, "sub", "b.txt"), "y");
            // Clearing with the Folders option removes the file and the subfolder along with its
            // file, but keeps tmp itself.
            AppFolderManager.ClearFolder(FolderType.tmpFolder, BTUtil.DeleteOptions.Folders);
            Assert.True(Directory.Exists(tmp));
            Assert.Empty(Directory.GetFileSystemEntries(tmp));

            // A temporary folder is emptied again on start and on shutdown.
            File.WriteAllText(Path.Combine(tmp, "c.txt"), "z");
            AppFolderManager.InitAppFolders();
            Assert.Empty(Directory.GetFileSystemEntries(tmp));
            File.WriteAllText(Path.Combine(tmp, "d.txt"), "z");
            // Given tmpFolder's number, InitAppFolders leaves d.txt in place.
            AppFolderManager.InitAppFolders((int)FolderType.tmpFolder);
            Assert.True(File.Exists(Path.Combine(tmp, "d.txt")));
            AppFolderManager.UninitAppFolders();
            Assert.Empty(Directory.GetFileSystemEntries(tmp));
            // The test removes the folder itself so it does not outlive the test.
            Directory.Delete(tmp);
        }
    }
}
