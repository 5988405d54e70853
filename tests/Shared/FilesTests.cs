using System.Diagnostics;
using System.IO;
using App;
using Xunit;

// These tests change the current folder, as the programs work in their own.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Library.Tests
{
    /// <summary>
    /// A4 files and folders and A5 hashes, in a temporary current folder.
    /// </summary>
    public class FilesTests : WorkFolder
    {
        // A4: text, bytes and gzip files are written and read back, in a new subfolder and as a bare
        // name in the current folder; folders are searched, copied and emptied.
        [Fact]
        public void FilesAndFolders()
        {
            FileEx.WriteText("sub/a.txt", "하나");
            FileEx.AppendText("sub/a.txt", "둘");
            Assert.Equal("하나둘", FileEx.ReadText("sub/a.txt"));
            FileEx.WriteText("c.txt", "bare");
            FileEx.AppendText("c.txt", "!");
            Assert.Equal("bare!", FileEx.ReadText("c.txt"));
            Assert.True(FileEx.WriteBytes("d.bin", new byte[] { 1, 2 }));
            Assert.Equal(new byte[] { 1, 2 }, FileEx.ReadBytes("d.bin"));
            FileEx.WriteZip("e.zip", "sub/a.txt");
            Assert.True(FileEx.WriteUnzip("e.zip", "sub/deep/f.txt"));
            Assert.Equal("하나둘", FileEx.ReadText("sub/deep/f.txt"));
            Assert.Null(FileEx.ReadText("missing.txt"));

            Assert.EndsWith("f.txt", DirectoryEx.FindFile(".", "f.txt"));
            DirectoryEx.Copy("sub", "copy", true);
            Assert.Equal("하나둘", FileEx.ReadText("copy/deep/f.txt"));
            Assert.Throws<DirectoryNotFoundException>(() => DirectoryEx.Copy("none", "other", true));
            FileEx.DeleteFiles(".", ".zip");
            Assert.False(File.Exists("e.zip"));
            DirectoryEx.DeleteDirectory("copy", false);
            Assert.Empty(Directory.GetFileSystemEntries("copy"));
        }

        // The current folder is taken from the exe's folder.
        [Fact]
        public void CurrentFolderBesideTheExe()
        {
            string exeFolder = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
            DirectoryEx.SetCurrentDirectory("..");
            Assert.Equal(Path.GetFullPath(Path.Combine(exeFolder, "..")), Directory.GetCurrentDirectory());
            DirectoryEx.SetCurrentDirectory();
            Assert.Equal(exeFolder, Directory.GetCurrentDirectory());
        }

        // A5: MD5 of a file and of bytes in lower-case hex, "" for a missing file; manifest entries
        // use their short JSON names.
        [Fact]
        public void HashesAndManifestEntries()
        {
            File.WriteAllText("abc.txt", "abc");
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Hash.MakeMD5("abc.txt"));
            Assert.Equal("e2fc714c4727ee9395f324cd2e7f331f", Hash.MakeMD5(new byte[] { 97, 98, 99, 100 }));
            Assert.Equal("", Hash.MakeMD5("missing.txt"));
            Assert.Equal("{\"k\":\"abc.txt\",\"h\":\"00ff\"}", new FileHash { key = "abc.txt", hash = "00ff" }.serializeJson());
        }
    }
}
