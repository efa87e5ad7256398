/*
 * Unit tests for the shared helpers: JSON text access, registry-style encryption, the in-process
 * async request cache and AsyncUtils, ContextHeader, the custom binary serializer, reminder and
 * path parsing, throttling, phone parsing and comparison helpers. Most tests run entirely in
 * memory. The async cache tests start real background jobs and poll them with WaitForEnd, and
 * SetClock lets a test move time forward so Clean treats a record as old. Small private classes
 * implement IDateTime, IAsyncDB and ICustomBinarySerializable so a test controls the clock, the
 * stored request state or the serialized fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;
using Xunit;

namespace PELDEBEX.Utils.Tests
{
    public class CommonTests
    {
        [Fact]
        public void JsonFileRoundTripsWhatADaoSaves()
        {
            // A GUID file name keeps concurrent runs apart, and the finally block deletes the file
            // even when an assert fails.
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
            try
            {
                IDictionary<string, string> saved = new Dictionary<string, string> { ["admin"] = "Administrator" };
                // Written through the interface type and read back as the same interface type.
                JsonUtils.ToJsonFile(saved, file, null, false);

                Assert.Equal("Administrator", file.FromJsonFile<IDictionary<string, string>>()["admin"]);
                // Deserializes to a runtime Type, so the result arrives as object and must be
                // cast.
                Assert.Equal(3, ((int[])"[1,2,3]".FromJsonToObject(typeof(int[]))).Length);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void JsonMembersAreReadAsText()
        {
            var response = "{\"status\":201,\"name\":\"Ann\",\"d\":{\"data\":[{\"id\":1},{\"id\":2}]}}";

            // GetValueFrom returns member values as text, numbers included, so they must be
            // parsed; a missing member gives null.
            Assert.Equal(201, int.Parse(response.GetValueFrom("status")));
            Assert.Equal("Ann", response.GetValueFrom("name"));
            Assert.Null(response.GetValueFrom("missing"));
            // Each call yields text: the nested object, then the array, which AsValuesCollection
            // splits into element texts, each read for its id.
            Assert.Equal(new[] { "1", "2" }, response.GetValueFrom("d").GetValueFrom("data").AsValuesCollection().Select(x => x.GetValueFrom("id")));
        }

        [Fact]
        public void StoredSecretsDecryptAndCompareEncrypted()
        {
            // Encryption is deterministic: the extension and the static call give the same text,
            // EncryptService.Decrypt reverses it, and empty text decrypts to empty.
            var stored = "pa55word".EncryptRegistry();

            Assert.NotEqual("pa55word", stored);
            Assert.Equal(stored, Encryption.EncryptRegistry("pa55word"));
            Assert.Equal("pa55word", new EncryptService().Decrypt(stored));
            Assert.Equal(string.Empty, string.Empty.DecryptRegistry());
        }

        /// <summary>
        /// Polls up to 200 times at 25 ms, about 5 seconds, until the status is Done, Error or
        /// Canceled, and throws TimeoutException if none arrives.
        /// </summary>
        private static AsyncRequestProgress WaitForEnd(IAsyncRequestCache cache, Guid id)
        {
            for (var i = 0; i < 200; i++)
            {
                var progress = cache.GetProgress(id);
                if (progress.Status == AsyncRequestStatus.Done || progress.Status == AsyncRequestStatus.Error || progress.Status == AsyncRequestStatus.Canceled)
                {
                    return progress;
                }

                Thread.Sleep(25);
            }

            throw new TimeoutException();
        }

        private static AsyncRequestCache NewCache() => new AsyncRequestCache(new DateTimeSystem(), new GuidSystem(), new ThreadSystem());

        [Fact]
        public void AsyncRequestCacheReturnsTheResultOfAFinishedJob()
        {
            var cache = NewCache();
            // The argument 21 reaches the job as n, and EndRun returns its result, 42, once the
            // status is Done.
            var id = cache.BeginRun<int, int>((n, progress, token) => n * 2, 21);

            Assert.Equal(AsyncRequestStatus.Done, WaitForEnd(cache, id).Status);
            Assert.Equal(42, cache.EndRun<int>(id));
        }

        [Fact]
        public void AsyncRequestCacheReportsAFailedJobAsError()
        {
            var cache = NewCache();
            // Keeps the job's reporter so the test can send a report after the job has failed.
            IProgress<AsyncRequestProgress> sink = null;
            var id = cache.BeginRunAction((progress, token) =>
            {
                sink = progress;
                throw new InvalidOperationException("disk full");
            });

            var end = WaitForEnd(cache, id);
            Assert.Equal(AsyncRequestStatus.Error, end.Status);
            // A report the job made before it failed can arrive late; the Error record stays.
            sink.Report(new AsyncRequestProgress(AsyncRequestStatus.Processing, 1, 2, "step 1"));
            Thread.Sleep(200);
            end = cache.GetProgress(id);
            Assert.Equal("disk full", end.Message);
            // Reading the result of a failed job throws InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => cache.EndRun(id));
        }

        /// <summary>
        /// UtcNow is settable, Now is its local-time conversion, and UtcNowTrimed returns it
        /// unchanged.
        /// </summary>
        private class SetClock : IDateTime
        {
            public DateTime UtcNow { get; set; } = DateTime.UtcNow;

            public DateTime Now => UtcNow.ToLocalTime();

            public DateTime UtcNowTrimed => UtcNow;
        }

        [Fact]
        public void AsyncRequestCacheShowsProgressAndCancellation()
        {
            var clock = new SetClock();
            var cache = new AsyncRequestCache(clock, new GuidSystem(), new ThreadSystem());
            var reported = new ManualResetEventSlim();
            // The job reports step 1, waits for the test's signal, then waits for cancellation;
            // each wait stops after 5 seconds, so a broken test cannot hang.
            var id = cache.BeginRunAction((progress, token) =>
            {
                progress.Report(new AsyncRequestProgress(AsyncRequestStatus.Processing, 1, 4, "step 1"));
                reported.Wait(5000);
                token.WaitHandle.WaitOne(5000);
            });

            // Waits up to about 5 seconds for the step 1 report to reach the cache.
            for (var i = 0; i < 200 && cache.GetProgress(id).Message != "step 1"; i++)
            {
                Thread.Sleep(25);
            }

            Assert.Equal(1, cache.GetProgress(id).Current);
            // The sweep leaves a job that still runs two minutes on; it takes the finished record.
            clock.UtcNow = clock.UtcNow.AddMinutes(2);
            cache.Clean();
            Assert.Equal(1, cache.GetProgress(id).Current);
            // Releasing the signal lets the job reach its token wait, and Cancel then ends the job
            // with Canceled.
            reported.Set();
            cache.Cancel(id);
            Assert.Equal(AsyncRequestStatus.Canceled, WaitForEnd(cache, id).Status);
            // Two more minutes make the finished record old, so Clean removes it and GetProgress
            // on the unknown id throws.
            clock.UtcNow = clock.UtcNow.AddMinutes(2);
            cache.Clean();
            Assert.Throws<InvalidOperationException>(() => cache.GetProgress(id));
        }

        /// <summary>
        /// Every request reads as Error with the text "server stopped"; Cancel and EndRequest do
        /// nothing.
        /// </summary>
        private class FailingRequestStore : IAsyncDB
        {
            public AsyncRequestProgress GetProgress(Guid requestId) => new AsyncRequestProgress(AsyncRequestStatus.Error, 0, 0, "server stopped");

            public void Cancel(Guid requestId)
            {
            }

            public void EndRequest(Guid requestId)
            {
            }
        }

        [Fact]
        public void RunRequestThrowsTheStoredErrorMessage()
        {
            var utils = new AsyncUtils(new FailingRequestStore());

            // RunRequest turns the stored Error record into an ApplicationException carrying the
            // stored text.
            var ex = Assert.Throws<ApplicationException>(() => utils.RunRequest(Guid.NewGuid(), null, CancellationToken.None));
            Assert.Equal("server stopped", ex.Message);
        }

        [Fact]
        public async Task ContextHeaderStaysWithItsCall()
        {
            var userId = Guid.NewGuid();
            await Task.Run(() =>
            {
                // The header is set inside one task; a separate Task.Run later reads Guid.Empty,
                // so the value does not carry over to a sibling task.
                ContextHeader.AddHeader(ContextHeader.UserIdHeaderName, userId);
                // A Guid stored under the header reads back as its string form when asked for a
                // string.
                Assert.Equal(userId.ToString(), ContextHeader.GetHeader<string>(ContextHeader.UserIdHeaderName));
            });
            await Task.Run(() => Assert.Equal(Guid.Empty, ContextHeader.GetHeader<Guid>(ContextHeader.UserIdHeaderName)));

            // The text "true" reads back as the bool true.
            ContextHeader.AddHeader("SkipSecurity", "true");
            Assert.True(ContextHeader.GetHeader<bool>("SkipSecurity"));
        }

        private class Sample : ICustomBinarySerializable
        {
            public string Name;
            public Guid Id;
            public IDictionary<string, object> Values;

            /// <summary>
            /// SetDataFrom reads the fields in this same order; changing one order without the
            /// other breaks reading.
            /// </summary>
            public void WriteDataTo(CustomBinaryWriter writer)
            {
                writer.Write(Name);
                writer.Write(Id);
                writer.Write(Values);
            }

            public void SetDataFrom(CustomBinaryReader reader)
            {
                Name = reader.ReadString();
                Id = reader.ReadGuid();
                Values = reader.ReadDictionary<string, object>();
            }
        }

        [Fact]
        public void CustomBinaryFormatterReadsBackWhatItWrote()
        {
            var formatter = new CustomBinaryFormatter(null);
            // Deserialize is given no type, so it finds Sample from what Serialize wrote after
            // this registration under 7.
            formatter.Register<Sample>(7);
            // Each value must come back with its own type, since, for example, 5 read back as a
            // different number type would not compare equal.
            var sample = new Sample { Name = "Ann", Id = Guid.NewGuid(), Values = new Dictionary<string, object> { ["n"] = 5, ["s"] = "x", ["b"] = true, ["m"] = 2.5m, ["d"] = new DateTime(2020, 1, 2), ["g"] = Guid.Empty, ["none"] = null } };
            var stream = new MemoryStream();

            formatter.Serialize(stream, sample);
            stream.Position = 0;
            var read = (Sample)formatter.Deserialize(stream);

            Assert.Equal(sample.Name, read.Name);
            Assert.Equal(sample.Id, read.Id);
            Assert.Equal(sample.Values, read.Values);
        }

        [Fact]
        public void CustomBinaryListOfObjectsReadsBackWithItsByteArrays()
        {
            var stream = new MemoryStream();

            // A list of object that mixes an int, a byte array and a string must read back element
            // by element, array contents included.
            new CustomBinaryWriter(stream).Write(new List<object> { 5, new byte[] { 7, 8 }, "x" });
            stream.Position = 0;

            Assert.Equal(new object[] { 5, new byte[] { 7, 8 }, "x" }, new CustomBinaryReader(stream).ReadList<object>());
        }

        [Fact]
        public void ReminderTextsGiveTheirLeadTime()
        {
            // The number before the unit keeps its fraction: 4.5 becomes four and a half hours.
            Assert.Equal(TimeSpan.FromHours(4.5), ReminderUtils.StringToTimeSpan("4.5小时前"));
            Assert.Equal(TimeSpan.FromDays(2), ReminderUtils.StringToTimeSpan("2天前"));
        }

        [Fact]
        public void DiskRejectsPathsItCannotMend()
        {
            // A bare file name is refused, and a 300-character folder name cannot be trimmed into
            // an allowed path.
            Assert.Throws<InvalidPathException>(() => Disk.RemoveInvalidChar("noFolder.txt"));
            var deep = "/" + new string('d', 300) + "/file.txt";
            Assert.Throws<PathTooLongToTrimException>(() => Disk.GetMaxFilePath(deep));
        }

        [Fact]
        public async Task QueuedThrottledCallsRunTheThrottleTimeApart()
        {
            var throttle = TimeSpan.FromMilliseconds(300);
            var perKey = new GuidThrottlingService(new DateTimeSystem());
            var shared = new ThrottlingService(new DateTimeSystem());
            var key = Guid.NewGuid();
            var clock = System.Diagnostics.Stopwatch.StartNew();
            async Task<long> RunAt(Task throttled)
            {
                await throttled;
                return clock.ElapsedMilliseconds;
            }

            foreach (var run in new Func<Task>[] { () => perKey.Throttle(key, throttle), () => shared.Throttle(throttle) })
            {
                // Starts three calls at once and sorts their finish times; each gap must be at
                // least 250 ms, a margin under the 300 ms throttle. The loop checks the per-key
                // service first, then the shared one.
                var times = (await Task.WhenAll(Enumerable.Range(0, 3).Select(_ => RunAt(run())))).OrderBy(t => t).ToArray();
                Assert.True(times[1] - times[0] >= 250 && times[2] - times[1] >= 250, string.Join(", ", times));
            }
        }

        [Fact]
        public void JapaneseNumbersKeepTheirTollFreePrefix()
        {
            // Parse returns four parts; toll-free prefixes such as 0120 and 0800 stay whole as the
            // area code, like the two-digit 03.
            Assert.Equal(("", "0120", "123456", ""), PhoneNumberUtil.Parse("0120123456", CountryCode.Japan));
            Assert.Equal("0800", PhoneNumberUtil.Parse("08001234567", CountryCode.Japan).areaCode);
            Assert.Equal(("", "03", "12345678", ""), PhoneNumberUtil.Parse("0312345678", CountryCode.Japan));
        }

        [Fact]
        public void ListsCompareWithoutOrderAndTimesBySecond()
        {
            IList<int> list = new List<int> { 1, 2 };
            // List comparison ignores order and treats null as an element that must be matched.
            Assert.True(list.EqualTo(new List<int> { 2, 1 }));
            IList<string> withNull = new List<string> { null, "a" };
            Assert.True(withNull.EqualTo(new List<string> { "a", null }));
            Assert.False(withNull.EqualTo(new List<string> { "a", "b" }));
            IDictionary<string, object> pairs = new Dictionary<string, object> { ["a"] = 1, ["b"] = new List<int> { 1, 2 } };
            IDictionary<string, object> samePairs = new Dictionary<string, object> { ["b"] = new List<int> { 2, 1 }, ["a"] = 1 };
            // Nested lists inside dictionary values are also compared without order, and equal
            // dictionaries give equal hash codes.
            Assert.True(pairs.IsDictionaryEqual(samePairs));
            Assert.Equal(pairs.GetDictionaryHashCode(), samePairs.GetDictionaryHashCode());
            var time = new DateTime(2024, 1, 1, 10, 0, 0, 100);
            // Times compare by whole second: 10:00:00.100 plus 500 ms is still 10:00:00, so it is
            // not greater, while one second more is.
            Assert.False(DateTimeUtils.GreatThan(time.AddMilliseconds(500), time));
            Assert.True(DateTimeUtils.GreatThan(time.AddSeconds(1), time));
            // A null time counts as the lesser one.
            Assert.True(DateTimeUtils.GreatThan(time, null));
            Assert.False(DateTimeUtils.LessThan(time, null));
        }
    }
}
