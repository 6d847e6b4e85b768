/*
 * xUnit tests that pin the observable behaviour of the Telravel.Core helpers: the byte ring
 * buffers and the typed binary reader, the logger base and its static and deferred messages,
 * ExtensibleEnum, the disposable, cancellable and comparer adapters, random strings, JSON value
 * conversion, the string, Uri, dictionary and sequence extensions, and the SynchronizationContext
 * helpers. Two recording doubles, a logger and a synchronization context, capture what the code
 * under test hands them, so later assertions can inspect it or replay it. Each test creates its
 * own objects and asserts only on them, so tests do not depend on each other's order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using Telravel.Core;
using Telravel.Core.Extensions;
using Telravel.Core.Logging;
using Telravel.Core.Utility;
using Xunit;

namespace BrateRel.Tests
{
    public class TelravelCoreTests
    {
        /// <summary>
        /// Stores each message object exactly as received and never calls Message(), so tests can
        /// check when formatting or producer delegates actually run.
        /// </summary>
        private class RecordingLogger<T> : LoggerBase<T> where T : ILogMessage
        {
            public readonly List<T> Messages = new List<T>();

            public override void Log(T logMessage)
            {
                Messages.Add(logMessage);
            }

            public override void Clear()
            {
                Messages.Clear();
            }
        }

        /// <summary>
        /// Send runs the callback at once on the calling thread and records "send". Post only
        /// records "post" and queues a closure, so a test decides when posted work runs.
        /// </summary>
        private class RecordingContext : SynchronizationContext
        {
            public readonly List<string> Calls = new List<string>();
            public readonly List<Action> Posted = new List<Action>();

            public override void Send(SendOrPostCallback d, object state)
            {
                Calls.Add("send");
                d(state);
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                Calls.Add("post");
                Posted.Add(() => d(state));
            }
        }

        /// <summary>
        /// Returns count consecutive values starting at from, each cast to byte, so values above
        /// 255 would wrap; the tests only use small values.
        /// </summary>
        private static byte[] Bytes(int from, int count)
        {
            return Enumerable.Range(from, count).Select(i => (byte)i).ToArray();
        }

        [Fact]
        public void RingBuffer_WritesReadsAndSkipsInOrder()
        {
            var ring = new RingBuffer(8);

            // Writes source bytes 1..4 (offset 1, count 4 of 0..5). Skip(1) then drops the oldest
            // byte, which leaves 2, 3, 4 and a Size of 3.
            ring.Write(Bytes(0, 6), 1, 4);
            ring.Skip(1);

            Assert.Equal(3, ring.Size);
            Assert.Equal(new byte[] { 2, 3 }, ring.Read(2));
            // Asking for 10 bytes when only one is stored returns just that byte, so Read caps its
            // count at Size instead of failing.
            Assert.Equal(new byte[] { 4 }, ring.Read(10));
            Assert.Empty(ring.Read(1));
        }

        [Fact]
        public void RingBuffer_WrapsWritesAndReadsAroundTheEnd()
        {
            var ring = new RingBuffer(10);
            ring.Write(Bytes(0, 8), 0, 8);
            // Skipping all eight bytes moves the read position to index 8, so the next writes must
            // wrap past the end of the 10-byte store.
            ring.Skip(8);

            // Of these five bytes, two land at indexes 8 and 9 and three wrap to indexes 0..2. The
            // next write continues at index 3, giving Size 7 with the order kept.
            ring.Write(Bytes(10, 5), 0, 5);
            ring.Write(Bytes(20, 2), 0, 2);

            Assert.Equal(7, ring.Size);
            Assert.Equal(Bytes(10, 5).Concat(Bytes(20, 2)), ring.Read(7));
        }

        [Fact]
        public void RingBuffer_OverflowOverwritesAndReadsFromTheOldestByte()
        {
            var ring = new RingBuffer(4);
            var big = new RingBuffer(4);
            ring.Write(Bytes(1, 3), 0, 3);

            // Capacity is 4 and three bytes are stored, so adding 4 and 5 pushes out the oldest
            // byte, 1. Size stays at 4, and reading returns 2, 3, 4, 5.
            ring.Write(Bytes(4, 2), 0, 2);
            big.Write(Bytes(1, 6), 0, 6);

            Assert.Equal(4, ring.Size);
            Assert.Equal(new byte[] { 2, 3, 4, 5 }, ring.Read(4));
            // A read of 9 returns only the four stored bytes, matching the capping shown in the
            // first ring buffer test.
            Assert.Equal(Bytes(1, 4), big.Read(9));
        }

        [Fact]
        public void RingBuffer_RaisesSizeChangedAndMaximumCapacityReached()
        {
            var ring = new RingBuffer(4);
            var sizes = new List<int>();
            int full = 0;
            EventHandler<SizeEventArgs> onSize = (s, e) => sizes.Add(e.NewSize);
            ring.SizeChanged += onSize;
            ring.MaximumCapacityReached += (s, e) => full++;

            // Size goes 0 to 3, so SizeChanged reports 3 and MaximumCapacityReached is not raised.
            ring.Write(Bytes(0, 3), 0, 3);
            Assert.Equal(0, full);
            // 3 + 2 exceeds the capacity of 4, so Size becomes 4 (reported) and the full event
            // fires. The next one-byte write overflows again and fires it a second time, but Size
            // stays 4, so no size event is raised for it.
            ring.Write(Bytes(0, 2), 0, 2);
            ring.Write(Bytes(0, 1), 0, 1);
            // The read drops Size to 3 and Clear drops it to 0, both reported. After
            // unsubscribing, the last write is not recorded, which gives the list 3, 4, 3, 0.
            ring.Read(1);
            ring.Clear();
            ring.SizeChanged -= onSize;
            ring.Write(Bytes(0, 1), 0, 1);

            Assert.Equal(new[] { 3, 4, 3, 0 }, sizes);
            Assert.Equal(2, full);
        }

        [Fact]
        public void BinaryRingBuffer_RoundTripsEveryType()
        {
            // Each value is read back with the reader for the type it was written as, in the same
            // order. The buffer holds no type tags, so reads must mirror the write sequence.
            var ring = new BinaryRingBuffer();
            ring.Write(true);
            ring.Write((byte)200);
            ring.Write((short)-3);
            ring.Write((ushort)65000);
            ring.Write(-70000);
            ring.Write(4000000000u);
            ring.Write(-5L);
            ring.Write(ulong.MaxValue);
            ring.Write(1.25f);
            ring.Write(-2.5);
            ring.Write(-123.456m);
            ring.Write(false);

            Assert.True(ring.ReadBool());
            Assert.Equal(200, ring.ReadByte());
            Assert.Equal(-3, ring.ReadInt16());
            Assert.Equal(65000, ring.ReadUInt16());
            Assert.Equal(-70000, ring.ReadInt32());
            Assert.Equal(4000000000u, ring.ReadUInt32());
            Assert.Equal(-5L, ring.ReadInt64());
            Assert.Equal(ulong.MaxValue, ring.ReadUInt64());
            Assert.Equal(1.25f, ring.ReadSingle());
            Assert.Equal(-2.5, ring.ReadDouble());
            Assert.Equal(-123.456m, ring.ReadDecimal());
            Assert.False(ring.ReadBool());
            // Every read consumed exactly the bytes its write produced, so nothing is left over.
            Assert.Equal(0, ring.Size);
        }

        [Fact]
        public void BinaryRingBuffer_ShortDataFailsAndIsConsumed()
        {
            var ring = new BinaryRingBuffer(16);
            ring.Write((byte)7);
            ring.Write((short)1);

            // The stored byte 7 is nonzero and reads as true, which shows ReadBool takes one byte
            // and treats any nonzero value as true.
            Assert.True(ring.ReadBool());
            // Only the bytes of the short remain, fewer than a double needs. The read throws
            // ArgumentException, and the next assertion shows those bytes were still consumed.
            Assert.Throws<ArgumentException>(() => ring.ReadDouble());
            Assert.Equal(0, ring.Size);
            Assert.Throws<IndexOutOfRangeException>(() => ring.ReadBool());
        }

        [Fact]
        public void LoggerBase_MapsEachMethodToItsSeverity()
        {
            var logger = new RecordingLogger<ILogMessage>();

            // Log without a severity records at Info, so the expected list starts with two Info
            // entries before the three-per-severity groups.
            logger.Log("a");
            logger.Log("{0}-{1}", 1, 2);
            logger.LogInfo("i");
            logger.LogInfo("{0}", "i");
            logger.LogInfo(() => "i");
            logger.LogWarning("w");
            logger.LogWarning("{0}", "w");
            logger.LogWarning(() => "w");
            logger.LogError("e");
            logger.LogError("{0}", "e");
            logger.LogError(() => "e");
            logger.LogFatal("f");
            logger.LogFatal("{0}", "f");
            logger.LogFatal(() => "f");

            // Message() is called here, after all logging, so this also checks that each overload
            // keeps its text or format arguments until read.
            Assert.Equal("a 1-2 i i i w w w e e e f f f", string.Join(" ", logger.Messages.Select(m => m.Message())));
            var severities = new[] { Severity.Info, Severity.Warning, Severity.Error, Severity.Fatal };
            Assert.Equal(
                new[] { Severity.Info, Severity.Info }.Concat(severities.SelectMany(s => Enumerable.Repeat(s, 3))),
                logger.Messages.Select(m => m.Severity));
            // Index 3 came from the format-string overload and index 4 from the producer overload.
            // Only the delegate overload builds a DynamicLogMessage.
            Assert.IsType<DynamicLogMessage>(logger.Messages[4]);
            Assert.IsType<StaticLogMessage>(logger.Messages[3]);
        }

        [Fact]
        public void LoggerBase_DefersFormattingAndProducers()
        {
            var logger = new RecordingLogger<ILogMessage>();
            var text = new StringBuilder("x");
            int produced = 0;

            // The StringBuilder is captured as an argument and formatted only when Message() runs,
            // so the later Append shows up as "xy!".
            logger.LogInfo("{0}!", text);
            logger.LogWarning(() => (++produced).ToString());
            // "{1}" with one argument is not checked at log time. The FormatException surfaces
            // only when Message() formats it.
            logger.LogError("{1}", "only one");
            text.Append("y");

            // The producer has not run yet. It runs for the first time inside the Message() call
            // two lines below, which returns "1".
            Assert.Equal(0, produced);
            Assert.Equal("xy!", logger.Messages[0].Message());
            Assert.Equal("1", logger.Messages[1].Message());
            Assert.Throws<FormatException>(() => logger.Messages[2].Message());
            // A null producer is rejected at log time, unlike a bad format string, which fails
            // only later.
            Assert.Throws<ArgumentNullException>(() => logger.LogFatal((Func<string>)null));
        }

        [Fact]
        public void LoggerBaseOfT_RejectsOtherMessageTypes()
        {
            var logger = new RecordingLogger<StaticLogMessage>();

            logger.LogWarning("kept");

            Assert.Equal("kept", logger.Messages.Single().Message());
            // With T fixed to StaticLogMessage, the delegate overload creates a DynamicLogMessage
            // that cannot be converted to T, so logging it throws InvalidCastException.
            Assert.Throws<InvalidCastException>(() => logger.LogWarning(() => "dynamic"));
        }

        [Fact]
        public void ExtensibleEnum_ComparesByTrimmedCaseSensitiveName()
        {
            // The name is trimmed when constructed, so " Foo " equals "Foo". The comparison stays
            // case-sensitive, so "foo" differs.
            var foo = new ExtensibleEnum(" Foo ");

            Assert.True(foo == new ExtensibleEnum("Foo"));
            Assert.True(foo.Equals((object)new ExtensibleEnum("Foo")));
            Assert.True(foo != new ExtensibleEnum("foo"));
            // Equals with a plain string is false even when the text matches. Only other
            // ExtensibleEnum instances compare equal.
            Assert.False(foo.Equals("Foo"));
            Assert.False(foo == null);
            Assert.True((ExtensibleEnum)null == null);
            Assert.Equal("Foo", foo.ToString());
            Assert.Equal("Foo", (string)foo);
            // The int conversion yields the trimmed name's string hash. Empty converts to a null
            // string and hash 0, and a null reference also converts to 0.
            Assert.Equal("Foo".GetHashCode(), (int)foo);
            Assert.Null((string)ExtensibleEnum.Empty);
            Assert.Equal(0, (int)ExtensibleEnum.Empty);
            Assert.Equal(0, (int)(ExtensibleEnum)null);

            var comparer = new ExtensibleEnumEqualityComparer();
            // The comparer follows the same name equality and hash, so a separately built "Foo" is
            // found in the set. It also accepts nulls: null equals only null, and null hashes to
            // 0.
            Assert.Contains(new ExtensibleEnum("Foo"), new HashSet<ExtensibleEnum>(comparer) { foo });
            Assert.True(comparer.Equals(null, null) && !comparer.Equals(null, foo));
            Assert.Equal(0, comparer.GetHashCode(null));
        }

        [Fact]
        public void AggregateDisposable_DisposesAllInOrderOnce()
        {
            var order = new List<int>();
            Func<int, IDisposable> make = i => new AnonymousDisposable(() => order.Add(i));
            // Single-argument AnonymousDisposable runs its action on disposal. Each instance
            // appends its number, so the list records disposal order.
            var aggregate = new AggregateDisposable(make(1));

            // Add returns the aggregate, so calls chain. It takes single items, params arrays and
            // sequences, and the null entry adds nothing to the order.
            aggregate.Add(make(2)).Add(make(3), make(4)).Add((IDisposable)null).Add(new[] { make(5) }.AsEnumerable());
            aggregate.Dispose();
            // The second Dispose adds nothing to the list, so each child is disposed once in
            // insertion order.
            aggregate.Dispose();

            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, order);
            Assert.Throws<NullReferenceException>(() => aggregate.Add(make(6)));
        }

        [Fact]
        public void AggregateDisposable_FailedDisposeStopsAndRetriesFromStart()
        {
            int first = 0;
            int last = 0;
            bool fail = true;
            var aggregate = AggregateDisposable.Create()
                .Add(new CallbackDisposable(() => first++))
                .Add(new CallbackDisposable(() => { if (fail) { fail = false; throw new InvalidOperationException(); } }),
                    new CallbackDisposable(() => last++));

            // The first child runs (first = 1), then the second throws, so the third never runs in
            // this pass.
            Assert.Throws<InvalidOperationException>(() => aggregate.Dispose());
            Assert.Equal(0, last);
            // The retry starts again from the first child (first = 2). The second child no longer
            // throws and the third runs (last = 1). The last Dispose changes neither count, so a
            // completed dispose does not repeat.
            aggregate.Dispose();
            aggregate.Dispose();

            Assert.Equal(2, first);
            Assert.Equal(1, last);
        }

        /// <summary>
        /// Runs its callback on every Dispose call with no once-only guard, which lets the retry
        /// test count repeated disposals.
        /// </summary>
        private class CallbackDisposable : IDisposable
        {
            private readonly Action onDispose;

            public CallbackDisposable(Action onDispose)
            {
                this.onDispose = onDispose;
            }

            public void Dispose()
            {
                onDispose();
            }
        }

        [Fact]
        public void AnonymousDisposable_RunsInitAtOnceAndDisposeOnlyOnce()
        {
            var calls = new List<string>();

            // The two-argument form runs the first action in the constructor and the second on the
            // first Dispose only, giving init then dispose.
            var disposable = new AnonymousDisposable(() => calls.Add("init"), () => calls.Add("dispose"));
            disposable.Dispose();
            disposable.Dispose();

            Assert.Equal(new[] { "init", "dispose" }, calls);
        }

        [Fact]
        public void AnonymousCancellable_RoutesThroughCallbacks()
        {
            bool state = false;
            // Reads and writes of IsCancelled go to the given getter and setter, so setting true
            // updates the captured state.
            var both = new AnonymousCancellable(() => state, v => state = v);
            var getterOnly = new AnonymousCancellable(() => true);

            both.IsCancelled = true;
            // With no setter, the assignment has no visible effect and the getter still returns
            // true.
            getterOnly.IsCancelled = false;

            Assert.True(state && both.IsCancelled && getterOnly.IsCancelled);
            // With only a setter, IsCancelled reads false.
            Assert.False(new AnonymousCancellable(v => state = v).IsCancelled);
        }

        [Fact]
        public void AnonymousComparers_DriveSortingAndDistinct()
        {
            var byLength = new AnonymousComparer<string>((x, y) => x.Length.CompareTo(y.Length));
            var ignoreCase = new AnonymousEqualityComparer<string>(
                (x, y) => string.Equals(x, y, StringComparison.OrdinalIgnoreCase), x => x.ToUpperInvariant().GetHashCode());
            var noHash = new AnonymousEqualityComparer<string>((x, y) => x[0] == y[0]);
            var words = new[] { "ccc", "a", "BB", "bb" };

            // OrderBy is a stable sort, so the equal-length "BB" and "bb" keep their input order.
            Assert.Equal(new[] { "a", "BB", "bb", "ccc" }, words.OrderBy(w => w, byLength));
            // The hash must agree with case-insensitive equality. Upper-casing before hashing puts
            // "BB" and "bb" in one bucket, so "bb" is dropped as a duplicate.
            Assert.Equal(new[] { "ccc", "a", "BB" }, words.Distinct(ignoreCase));
            // Without a hash delegate every string hashes to 0, so equality on the first character
            // decides. c, a, B and b all differ, so all four are kept.
            Assert.Equal(new[] { "ccc", "a", "BB", "bb" }, words.Distinct(noHash));
            Assert.Equal(0, noHash.GetHashCode("x"));
        }

        [Theory]
        [InlineData(0)]
        [InlineData(16)]
        [InlineData(4096)]
        public void GenerateRandomString_GivesFreshLowercaseHexOfTwiceTheLength(int bytes)
        {
            var value = SecurityUtility.GenerateRandomString(bytes);

            // Each random byte becomes two lowercase hex digits, so 16 bytes give 32 characters
            // and 0 bytes give an empty string.
            Assert.Equal(bytes * 2, value.Length);
            Assert.Matches("^[0-9a-f]*$", value);
            // Two non-empty calls are expected to differ. For 0 bytes both results are empty, so
            // the check is skipped.
            Assert.True(bytes == 0 || value != SecurityUtility.GenerateRandomString(bytes));
        }

        [Theory]
        [InlineData(-1)]
        [InlineData(4097)]
        public void GenerateRandomString_RejectsOutOfRange(int bytes)
        {
            // The accepted range is 0..4096 bytes inclusive, and values just outside it throw
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => SecurityUtility.GenerateRandomString(bytes));
        }

        [Fact]
        public void TryGetAs_RoundsNumbersAndParsesText()
        {
            // Numbers convert by value, so 65 becomes 'A'. Strings are parsed, and 3.7 rounds to 4
            // rather than truncating to 3.
            Assert.True(JsonUtility.TryGetAs(65, out char c) && c == 'A');
            Assert.True(JsonUtility.TryGetAs("-300", out short s) && s == -300);
            Assert.True(JsonUtility.TryGetAs(3.7, out int i) && i == 4);
        }

        [Fact]
        public void TryGetAs_FailsOnNullNonConvertibleInvalidOrOutOfRange()
        {
            // On failure the out value is the type's default, so i is 0.
            Assert.False(JsonUtility.TryGetAs(null, out int i));
            Assert.Equal(0, i);
            Assert.False(JsonUtility.TryGetAs(new object(), out double d));
            // 300 exceeds byte's maximum of 255 and -1 is below uint's minimum, so both report
            // false instead of throwing or wrapping.
            Assert.False(JsonUtility.TryGetAs(300, out byte b));
            Assert.False(JsonUtility.TryGetAs(-1, out uint u));
            Assert.False(JsonUtility.TryGetAs("abc", out long l));
        }

        [Fact]
        public void ChangeType_HandlesNullUnsupportedAndSameTypeValues()
        {
            var uri = new Uri("http://host/");
            var comma = new NumberFormatInfo { NumberDecimalSeparator = "," };

            Assert.Equal(0, JsonUtility.ChangeType<int>(null));
            // The format provider reaches the parse, so "1,5" with a comma separator becomes 1.5.
            Assert.Equal(1.5, JsonUtility.ChangeType<double>("1,5", comma));
            Assert.Equal(9L, JsonUtility.ChangeType(9, typeof(long)));
            Assert.Null(JsonUtility.ChangeType<string>(5));
            // When the value already has the target type, the same instance comes back.
            Assert.Same(uri, JsonUtility.ChangeType(uri, typeof(Uri)));
            Assert.Null(JsonUtility.ChangeType(uri, typeof(object)));
            Assert.Throws<NullReferenceException>(() => JsonUtility.ChangeType<int>(new object()));
        }

        [Theory]
        [InlineData(null, true)]
        [InlineData("", true)]
        [InlineData(" \t\n", true)]
        [InlineData(" a ", false)]
        public void IsNullOrWhiteSpace_AndThrowIfNullOrWhiteSpace_Agree(string value, bool blank)
        {
            // Spaces, tabs and newlines count as blank, but " a " does not, because it has a
            // non-space character.
            Assert.Equal(blank, value.IsNullOrWhiteSpace());
            var ex = Record.Exception(() => value.ThrowIfNullOrWhiteSpace("arg"));
            if (blank)
            {
                // The thrown ArgumentException's message quotes the parameter name given by the
                // caller.
                Assert.Contains("'arg'", Assert.IsType<ArgumentException>(ex).Message);
            }
            else
            {
                Assert.Null(ex);
            }
        }

        [Fact]
        public void OrdinalIgnoreCaseEquals_ComparesAndRejectsBlank()
        {
            Assert.True("file".OrdinalIgnoreCaseEquals("FILE"));
            Assert.False("file".OrdinalIgnoreCaseEquals("files"));
            // A blank value on either side throws ArgumentException instead of returning false.
            Assert.Throws<ArgumentException>(() => " ".OrdinalIgnoreCaseEquals("a"));
            Assert.Throws<ArgumentException>(() => "a".OrdinalIgnoreCaseEquals(null));
        }

        [Theory]
        [InlineData("http://host/p?x=1&y=%41#frag", "x=1&y=%41")]
        [InlineData("http://host/p?a=b?c", "a=b?c")]
        [InlineData("http://host/p", null)]
        [InlineData("http://host/p?", null)]
        [InlineData("http://host/p?#frag", null)]
        public void ExtractOriginalQuery_ReturnsRawQueryOrNull(string url, string expected)
        {
            // The query is returned raw, without decoding (%41 stays) and without the fragment. A
            // second '?' stays in the value, and a missing or empty query gives null.
            Assert.Equal(expected, new Uri(url).ExtractOriginalQuery());
            Assert.Throws<ArgumentNullException>(() => ((Uri)null).ExtractOriginalQuery());
        }

        [Fact]
        public void AddRange_AddsPairsAndRejectsDuplicatesNullAndReadOnly()
        {
            IDictionary<string, int> dict = new Dictionary<string, int>();

            // Params overload. Adding "a" and "b" to the empty dictionary succeeds.
            dict.AddRange(new KeyValuePair<string, int>("a", 1), new KeyValuePair<string, int>("b", 2));
            // "c" is added before the duplicate "a" throws, and it stays added, so the later
            // lookup finds a=1, b=2, c=3.
            Assert.Throws<ArgumentException>(() => dict.AddRange(new[]
            {
                new KeyValuePair<string, int>("c", 3), new KeyValuePair<string, int>("a", 9),
            }.AsEnumerable()));

            Assert.Equal(new[] { 1, 2, 3 }, new[] { "a", "b", "c" }.Select(k => dict[k]));
            Assert.Throws<ArgumentNullException>(() => ((IDictionary<string, int>)null).AddRange(new KeyValuePair<string, int>[0]));
            // Even with no pairs to add, a read-only dictionary throws ArgumentException, so that
            // check comes before any pair is added.
            Assert.Throws<ArgumentException>(() => new ReadOnlyDictionary<string, int>(dict).AddRange(new KeyValuePair<string, int>[0]));
        }

        [Fact]
        public void ForEach_AndEmptyIfNull_KeepTheSource()
        {
            var source = new[] { "a", "b", "c" };
            var seen = new List<string>();

            // Both overloads return the source itself, so they chain. The indexed overload passes
            // zero-based positions, giving "0a", "1b", "2c".
            var returned = source.ForEach(x => seen.Add(x)).ForEach((i, x) => seen.Add(i + x));

            Assert.Same(source, returned);
            Assert.Equal(new[] { "a", "b", "c", "0a", "1b", "2c" }, seen);
            Assert.Throws<ArgumentNullException>(() => ((string[])null).ForEach(x => { }));
            Assert.Throws<ArgumentNullException>(() => source.ForEach((Action<int, string>)null));
            // A null sequence becomes an empty one, while a non-null sequence is returned as the
            // same instance.
            Assert.Empty(((string[])null).EmptyIfNull());
            Assert.Same(source, source.EmptyIfNull());
        }

        [Fact]
        public void SynchronizationContext_SendAndReturnRunThroughContextSend()
        {
            var context = new RecordingContext();
            var got = new List<object>();

            // Send and Return both run their delegates through the context's Send, so all four run
            // at once and the context records four "send" calls.
            context.Send(() => got.Add("plain"));
            context.Send<int>(x => got.Add(x), 5);
            got.Add(context.Return(() => "ret"));
            // Return passes 21 as state and hands back the delegate's result, 42.
            got.Add(context.Return<int, int>(x => x * 2, 21));

            Assert.Equal(new object[] { "plain", 5, "ret", 42 }, got);
            Assert.Equal(Enumerable.Repeat("send", 4), context.Calls);
            // A null context or delegate throws ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => ((SynchronizationContext)null).Send(() => { }));
            Assert.Throws<ArgumentNullException>(() => context.Return<int, int>(null, 1));
        }

        [Fact]
        public void SynchronizationContext_PostQueuesWithoutRunning()
        {
            var context = new RecordingContext();
            var got = new List<object>();

            // Post hands the work to the context's Post, which only queues it. Nothing runs until
            // the test drains Posted.
            context.Post(() => got.Add("plain"));
            context.Post<string>(x => got.Add(x), "state");
            Assert.Empty(got);
            context.Posted.ForEach(a => a());

            // Draining runs the queued actions in posting order, and their state reaches them, so
            // the "state" argument appears after "plain".
            Assert.Equal(new object[] { "plain", "state" }, got);
            Assert.Equal(new[] { "post", "post" }, context.Calls);
            Assert.Throws<ArgumentNullException>(() => context.Post((Action)null));
        }
    }
}
