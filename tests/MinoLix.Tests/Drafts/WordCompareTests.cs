/*
 * Checks OfficeWordCompare on files it writes itself. CreateWord writes text to a path, and
 * wdCompareTargetNew writes a revision listing into the older file while leaving the newer one
 * unchanged. A missing file is reported through the message output instead of being thrown.
 */
using System;
using System.IO;
using MinoLix.WordCompare;
using Xunit;

namespace MinoLix.Tests.Drafts
{
    public class WordCompareTests
    {
        [Fact]
        public void CompareWritesTheRevisionsIntoTheOlderFile()
        {
            // A unique folder per run keeps runs apart, and the finally block deletes it
            // recursively even when an assertion fails.
            string dir = Path.Combine(Path.GetTempPath(), "wordcmp-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string newer = Path.Combine(dir, "new.doc");
                string older = Path.Combine(dir, "old.doc");
                var compare = new OfficeWordCompare();
                compare.CreateWord("甲方\r\n乙方\r\n金额100", older);
                compare.CreateWord("甲方\r\n金额200", newer);

                string msg;
                compare.wdCompareTargetNew(newer, older, out msg);

                Assert.Equal("", msg);
                // In the listing, the shared line stays plain, the added line is marked [+] and
                // the removed lines are marked [-]; every line ends in CRLF.
                Assert.Equal("甲方\r\n[+]金额200\r\n[-]乙方\r\n[-]金额100\r\n", File.ReadAllText(older));
                Assert.Equal("甲方\r\n金额200", File.ReadAllText(newer));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void CompareWithAMissingFileReportsWhy()
        {
            string msg;
            new OfficeWordCompare().wdCompareTargetNew("/nonexistent/new.doc", "/nonexistent/old.doc", out msg);
            Assert.StartsWith("无法修订模式对比;原因:", msg);
        }
    }
}
