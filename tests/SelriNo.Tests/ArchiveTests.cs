using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FileArchive;
using Xunit;

namespace SelriNo.Tests
{
    /// <summary>The archive engine: DealArchive and FormArchive's threads.</summary>
    public class ArchiveTests : JobTest
    {
        [Theory]
        [InlineData(false, false, false)]
        [InlineData(true, false, false)]
        [InlineData(false, true, false)]
        [InlineData(true, true, false)]
        [InlineData(true, true, true)]
        public void FolderRoundTripsToTheSameBytesAndDates(bool compress, bool cipher, bool disguise)
        {
            string src = MakeTree("src");
            ArchiveSetting a = Setting(src);
            a.compress = compress;
            a.usechiper = cipher;
            if (cipher) a.password = "secret7";
            if (disguise) a.disHeader = Enumerable.Range(0, 64).Select(i => (byte)(i + 1)).ToArray();
            Ui ui = new Ui();
            if (cipher) ui.Password("secret7");
            bool created = false, expanded = false;
            ui.Run(() =>
            {
                created = DealArchive.CreateArchive(null, dir + "out.lfr", a);
                expanded = Expand(dir + "out.lfr", dir + "dst\\");
            });
            Assert.True(created);
            Assert.True(expanded);
            AssertSameTree(src, dir + "dst");
            if (disguise)
                Assert.Equal(a.disHeader, File.ReadAllBytes(dir + "out.lfr").Take(64).ToArray());
        }
    }
}
