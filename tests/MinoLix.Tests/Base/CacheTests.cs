/*
 * Checks BaseCacheManager's expiry rules through a subclass whose GetCacheInfo gives every key the
 * same lifetime kind and time, or null for Normal. Each TestCache has its own random name, so
 * instances never see each other's items. Tests add items and then read, remove, flush or wait
 * before checking IsExist and GetData. xUnit builds a new CacheTests for each test, so the temp
 * file used by the file-lifetime test belongs to that test alone and is deleted in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using MinoLix.Util.Cache;
using Xunit;

namespace MinoLix.Tests.Base
{
    /// <summary>BaseCacheManager: each key's lifetime comes from GetCacheInfo, as the remind caches give it.</summary>
    public class CacheTests : IDisposable
    {
        class TestCache : BaseCacheManager
        {
            readonly string name = "test-" + Guid.NewGuid().ToString("N");
            /// <summary>
            /// Each test sets Kind and Time before AddData, and they decide what GetCacheInfo
            /// reports for every key.
            /// </summary>
            public ExpirationTime Kind = ExpirationTime.Normal;
            public string Time = string.Empty;
            public string File;

            public override string CacheName { get { return name; } }

            protected override string FullFilePath { get { return File; } }

            public override IDictionary<ExpirationTime, string> GetCacheInfo(string key)
            {
                // With no lifetime info, an item stays until Remove or Refrash.
                if (Kind == ExpirationTime.Normal) return null;
                return new Dictionary<ExpirationTime, string> { { Kind, Time } };
            }
        }

        /// <summary>
        /// Path.GetTempFileName creates an empty file on disk, so FileDepend has a real file to
        /// watch.
        /// </summary>
        readonly string file = Path.GetTempFileName();

        public void Dispose()
        {
            System.IO.File.Delete(file);
        }

        [Fact]
        public void ItemsWithoutLifetimeStayUntilRemovedOrFlushed()
        {
            var cache = new TestCache();
            cache.AddData("a", 1);
            cache.AddData("b", 2);
            Assert.Equal(1, cache.GetData("a"));
            cache.Remove("a");
            Assert.False(cache.IsExist("a"));
            Assert.Null(cache.GetData("a"));
            // Refrash flushes the whole cache, so "b" goes without being removed.
            cache.Refrash();
            Assert.False(cache.IsExist("b"));
        }

        [Fact]
        public void AbsoluteLifetimeEndsWhateverTheReadsAndSlidingOnlyWhenUnread()
        {
            // The tests read 00:00:00.4 as 400 ms.
            var absolute = new TestCache { Kind = BaseCacheManager.ExpirationTime.Absolute, Time = "00:00:00.4" };
            var sliding = new TestCache { Kind = BaseCacheManager.ExpirationTime.Sliding, Time = "00:00:00.4" };
            absolute.AddData("k", "v");
            sliding.AddData("k", "v");
            // Four reads 150 ms apart span 600 ms, which is past the 400 ms absolute lifetime.
            // Each sliding read comes within 400 ms of the one before it, so the sliding item
            // stays.
            for (int i = 0; i < 4; i++)
            {
                Thread.Sleep(150);
                sliding.GetData("k");
                absolute.GetData("k");
            }
            Assert.False(absolute.IsExist("k"));
            Assert.Equal("v", sliding.GetData("k"));
            // 600 ms with no read is longer than the 400 ms sliding window.
            Thread.Sleep(600);
            Assert.Null(sliding.GetData("k"));
        }

        [Fact]
        public void FileLifetimeEndsWhenTheFileChanges()
        {
            var cache = new TestCache { Kind = BaseCacheManager.ExpirationTime.FileDepend, File = file };
            cache.AddData("k", "v");
            Assert.True(cache.IsExist("k"));
            // Moving the write time a minute ahead makes it differ from the one the cache saw at
            // AddData.
            System.IO.File.SetLastWriteTime(file, DateTime.Now.AddMinutes(1));
            Assert.False(cache.IsExist("k"));
        }

        [Fact]
        public void MalformedLifetimeFailsTheAdd()
        {
            var cache = new TestCache { Kind = BaseCacheManager.ExpirationTime.Sliding, Time = "twenty minutes" };
            Assert.Throws<FormatException>(() => cache.AddData("k", "v"));
            // A failed add leaves no entry behind.
            Assert.False(cache.IsExist("k"));
        }
    }
}
