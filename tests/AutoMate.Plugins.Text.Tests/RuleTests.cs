/*
 * Pins the edge rules of each text step: which numeric inputs are refused and with what message,
 * how positions and instances count from 1, and what empty or out-of-range input yields. Every
 * test goes through the HostTests helpers, so inputs written as %name% are filled from the host's
 * Variables, and results are read back from the variable the binder names. Each InlineData row of
 * a theory runs the same method once.
 */
using System;
using AutoMate.Plugins.Runtime;
using AutoMate.Plugins.Text.Actions;
using AutoMate.Plugins.Text.Activities.Text;
using AutoMate.Plugins.Text.Binders.Text;
using Xunit;

namespace AutoMate.Plugins.Text.Tests
{
    public class RuleTests : HostTests
    {
        /// <summary>
        /// Numbers arrive as text. A non-numeric Length surfaces as FormatException, while parsed
        /// values outside the allowed range come back as ActivityException with a fixed message.
        /// </summary>
        [Fact]
        public void InvalidNumbersAreRejected()
        {
            Assert.Throws<FormatException>(() => Run<GetSubstringActivity>(new GetSubstringBinder { RContentText = "abc", RResultVariable = "result", Length = "x" }));
            // StartPosition 0 is refused because positions count from 1, and Insert keeps the same
            // rule with the same message.
            Assert.Equal("Position 0 is invalid.", Assert.Throws<ActivityException>(() => Run<GetSubstringActivity>(new GetSubstringBinder { RContentText = "abc", RResultVariable = "result", StartPosition = "0" })).Message);
            Assert.Equal("Position 0 is invalid.", Assert.Throws<ActivityException>(() => Run<InsertActivity>(new InsertBinder { RContentText = "abc", RResultVariable = "result", Position = "0" })).Message);
            Assert.Equal("Pad amount 0 is invalid.", Assert.Throws<ActivityException>(() => Run<PadTextActivity>(new PadTextBinder { RContentText = "abc", RResultVariable = "result", RPadString = "*", PadAmount = "0" })).Message);
            // Both -1 inputs are refused, but only the StartInstance message quotes the number.
            Assert.Equal("Starting index -1 is invalid.", Assert.Throws<ActivityException>(() => Run<ReplaceActivity>(new ReplaceBinder { RContentText = "abc", RFindText = "a", RResultVariable = "result", StartInstance = "-1" })).Message);
            Assert.Equal("Maximum count is invalid.", Assert.Throws<ActivityException>(() => Run<ReplaceActivity>(new ReplaceBinder { RContentText = "abc", RFindText = "a", RResultVariable = "result", MaxReplacements = "-1" })).Message);
            // Text that is not valid Base64 is reported as ActivityException, unlike the
            // non-numeric Length above, which stays a FormatException.
            Assert.Throws<ActivityException>(() => Run<EncodingBase64Activity>(new EncodingBase64Binder { RContentText = "not base64!", RResultVariable = "result", Action = EncodingAction.Decode }));
        }

        /// <summary>
        /// Searches ignore case unless told otherwise: "world" is found in "Hello World", so
        /// DoesNotContain answers false, and EndsWith matches "WORLD". The last row expects an
        /// empty search in empty content to count as not contained.
        /// </summary>
        [Theory]
        [InlineData("Hello World", TextSearch.DoesNotContain, "xyz", true)]
        [InlineData("Hello World", TextSearch.DoesNotContain, "world", false)]
        [InlineData("Hello World", TextSearch.StartsWith, "hello", true)]
        [InlineData("Hello World", TextSearch.StartsWith, "World", false)]
        [InlineData("Hello World", TextSearch.EndsWith, "WORLD", true)]
        [InlineData("", TextSearch.DoesNotContain, "xyz", true)]
        [InlineData("", TextSearch.Contains, "", false)]
        public void ContainsTextAnswersEachSearch(string content, TextSearch action, string search, bool expected)
        {
            Assert.Equal(expected, Contains(new ContainsTextBinder { ContentText = content, SearchText = search, Action = action }));
        }

        /// <summary>
        /// With IsCaseSensitive set, "world" no longer matches "World", so the same search that
        /// succeeds elsewhere fails.
        /// </summary>
        [Fact]
        public void ContainsTextHonoursCaseSensitivity()
        {
            Assert.False(Contains(new ContainsTextBinder { ContentText = "Hello World", SearchText = "world", IsCaseSensitive = true }));
        }

        /// <summary>
        /// The index written to IndexVariable counts from 1 in plain and regex mode alike: "b" in
        /// "abc" gives 2, not 1.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ContainsTextGivesAOneBasedIndexInBothModes(bool regex)
        {
            Assert.True(Contains(new ContainsTextBinder { ContentText = "abc", SearchText = "b", IsRegularExpression = regex, IndexVariable = "index" }));
            Assert.Equal(2, _host.Variables["index"]);
        }

        /// <summary>
        /// StartInstance 2 skips the first match. In "Hello World" the letter o sits at 1-based
        /// positions 5 and 8, so the first index reported is 8; for "[lo]+" the matches begin at 3,
        /// 8 and 10, and the second again starts at 8.
        /// </summary>
        [Theory]
        [InlineData(false, "o", 8, 1)]
        [InlineData(true, "[lo]+", 8, 3)]
        public void FindStartsAtTheGivenInstance(bool regex, string search, int index, int count)
        {
            _host.CreateRuntime(typeof(FindActivity)).Execute(new FindBinder { RContentText = "Hello World", RSearchText = search, IsRegularExpression = regex, StartInstance = "2", FirstIndexVariable = "index", CountVariable = "count" });
            Assert.Equal(index, _host.Variables["index"]);
            Assert.Equal(count, _host.Variables["count"]);
        }

        /// <summary>
        /// In "a-a-a-a", StartInstance 2 skips the first a and MaxReplacements 2 stops after two
        /// more, so the second and third become b and the last stays: "a-b-b-a", with 2 written to
        /// CountVariable. Plain and regex search must agree.
        /// </summary>
        [Theory]
        [InlineData(false, "a")]
        [InlineData(true, "[a]")]
        public void ReplaceHonoursStartInstanceAndMaximum(bool regex, string find)
        {
            Assert.Equal("a-b-b-a", Run<ReplaceActivity>(new ReplaceBinder { RContentText = "a-a-a-a", RFindText = find, ReplaceText = "b", IsRegularExpression = regex, StartInstance = "2", MaxReplacements = "2", RResultVariable = "result", CountVariable = "count" }));
            Assert.Equal(2, _host.Variables["count"]);
        }

        [Fact]
        public void ReplaceWithRegexUsesGroupsAndRemovesWithEmptyText()
        {
            // Regex mode keeps ReplaceText's group references, so "(\d)a" over "1a 2a" yields "b1
            // b2".
            Assert.Equal("b1 b2", Run<ReplaceActivity>(new ReplaceBinder { RContentText = "1a 2a", RFindText = @"(\d)a", ReplaceText = "b$1", IsRegularExpression = true, RResultVariable = "result" }));
            // With ReplaceText unset, each match is removed: every "a" and the space after it go,
            // leaving "12".
            Assert.Equal("12", Run<ReplaceActivity>(new ReplaceBinder { RContentText = "1a 2a", RFindText = @"a\s?", IsRegularExpression = true, RResultVariable = "result" }));
            // The lookbehind matches only the "a" preceded by x, so the pattern must see the text
            // around each match; the second "a", after a space, stays.
            Assert.Equal("xb a", Run<ReplaceActivity>(new ReplaceBinder { RContentText = "xa a", RFindText = "(?<=x)a", ReplaceText = "b", IsRegularExpression = true, RResultVariable = "result" }));
        }

        /// <summary>
        /// Each row names what to strip and from which side, and the other side is left alone. For
        /// User, Ordered true strips the whole string "ab" again and again: "ababxab" loses two
        /// leading and one trailing "ab", leaving "x". Ordered false strips any of the characters a
        /// and b, so "xbaab" trimmed at the end becomes "x".
        /// </summary>
        [Theory]
        [InlineData(TrimParametersType.WhiteSpace, TrimLocationMode.Beginning, false, null, "  abc  ", "abc  ")]
        [InlineData(TrimParametersType.WhiteSpace, TrimLocationMode.End, false, null, "  abc  ", "  abc")]
        [InlineData(TrimParametersType.Spaces, TrimLocationMode.Beginning, false, null, "  abc  ", "abc  ")]
        [InlineData(TrimParametersType.Tabs, TrimLocationMode.End, false, null, "\tabc\t\t", "\tabc")]
        [InlineData(TrimParametersType.User, TrimLocationMode.BeginningAndEnd, true, "ab", "ababxab", "x")]
        [InlineData(TrimParametersType.User, TrimLocationMode.End, false, "ab", "xbaab", "x")]
        [InlineData(TrimParametersType.User, TrimLocationMode.Beginning, true, "ab", "abxab", "xab")]
        public void TrimRemovesWhatItIsToldFromTheSidesItNames(TrimParametersType type, TrimLocationMode location, bool ordered, string user, string content, string expected)
        {
            // Content goes in through the text variable, so the step receives the row's value once
            // "%text%" is filled in.
            _host.Variables["text"] = content;
            Assert.Equal(expected, Run<TrimActivity>(new TrimBinder { RContentText = "%text%", RResultVariable = "result", ParameterType = type, LocationMode = location, Ordered = ordered, UserString = user }));
        }

        /// <summary>
        /// Repetitive pads up to a total length: "ab" to 6 with Embed puts two stars on each side,
        /// and to 4 at the End adds two. Repeated adds the pad string that many times per side:
        /// amount 1 with Embed gives "*ab*", amount 2 at the End gives "ab**".
        /// </summary>
        [Theory]
        [InlineData(PadType.Repetitive, PadLocationMode.Embed, "6", "**ab**")]
        [InlineData(PadType.Repetitive, PadLocationMode.End, "4", "ab**")]
        [InlineData(PadType.Repeated, PadLocationMode.Embed, "1", "*ab*")]
        [InlineData(PadType.Repeated, PadLocationMode.End, "2", "ab**")]
        public void PadTextPadsToTheAmountOrRepeatsIt(PadType type, PadLocationMode location, string amount, string expected)
        {
            Assert.Equal(expected, Run<PadTextActivity>(new PadTextBinder { RContentText = "ab", RResultVariable = "result", RPadString = "*", PadAmount = amount, PadType = type, LocationMode = location }));
        }

        /// <summary>
        /// SentenceCase capitalises the first letter after the leading spaces and leaves the rest,
        /// and both cases keep those spaces.
        /// </summary>
        [Theory]
        [InlineData(CaseType.Uppercase, "  hello World", "  HELLO WORLD")]
        [InlineData(CaseType.SentenceCase, "  hello world", "  Hello world")]
        public void ConvertCaseConvertsToEachCase(CaseType type, string content, string expected)
        {
            Assert.Equal(expected, Run<ConvertCaseActivity>(new ConvertCaseBinder { RContentText = content, RResultVariable = "result", Type = type }));
        }

        /// <summary>
        /// Position counts from 1 and inserts before that character: 2 in "abc" gives "aXYbc".
        /// Position 9, past the end, appends as End does, and End accepts an empty Position.
        /// </summary>
        [Theory]
        [InlineData(InsertLocationMode.End, "", "abcXY")]
        [InlineData(InsertLocationMode.Position, "2", "aXYbc")]
        [InlineData(InsertLocationMode.Position, "9", "abcXY")]
        public void InsertPutsTheTextWhereItIsTold(InsertLocationMode location, string position, string expected)
        {
            Assert.Equal(expected, Run<InsertActivity>(new InsertBinder { RContentText = "abc", RInsertText = "XY", RResultVariable = "result", LocationMode = location, Position = position }));
        }

        /// <summary>
        /// Empty content with End yields just the inserted text rather than an error.
        /// </summary>
        [Fact]
        public void InsertIntoEmptyTextGivesTheInsertedText()
        {
            Assert.Equal("XY", Run<InsertActivity>(new InsertBinder { RContentText = "", RInsertText = "XY", RResultVariable = "result", LocationMode = InsertLocationMode.End }));
        }

        /// <summary>
        /// Start and length stop at the end of "abc": from 2, a length of 9 or 3 both give "bc".
        /// Starting at 4, one past the last character, gives empty text, and an empty Length is
        /// accepted, unlike "x".
        /// </summary>
        [Theory]
        [InlineData("2", "9", "bc")]
        [InlineData("2", "3", "bc")]
        [InlineData("4", "", "")]
        public void GetSubstringStopsAtTheEndOfTheText(string start, string length, string expected)
        {
            Assert.Equal(expected, Run<GetSubstringActivity>(new GetSubstringBinder { RContentText = "abc", RResultVariable = "result", StartPosition = start, Length = length }));
        }

        /// <summary>
        /// Each PathAction takes one piece of "/data/report.txt". ChangeExtension with ".csv" swaps
        /// the extension, and with empty text removes it together with its dot.
        /// </summary>
        [Theory]
        [InlineData(PathAction.ChangeExtension, ".csv", "/data/report.csv")]
        [InlineData(PathAction.ChangeExtension, "", "/data/report")]
        [InlineData(PathAction.GetDirectoryPath, null, "/data")]
        [InlineData(PathAction.GetFileNameOnly, null, "report")]
        [InlineData(PathAction.GetFileNameExtension, null, ".txt")]
        public void PathGivesEachPart(PathAction action, string extension, string expected)
        {
            Assert.Equal(expected, Run<PathActivity>(new PathBinder { RPath = "/data/report.txt", RResultVariable = "result", Action = action, NewExtension = extension }));
        }

        /// <summary>
        /// With NewExtension unset, ChangeExtension also drops the extension, here from a name with
        /// no directory part.
        /// </summary>
        [Fact]
        public void PathDropsTheExtensionOfABareFileName()
        {
            Assert.Equal("report", Run<PathActivity>(new PathBinder { RPath = "report.txt", RResultVariable = "result", Action = PathAction.ChangeExtension }));
        }

        /// <summary>
        /// Base64 and HTML decoding must each return the string stored in text. URL encoding, with
        /// Action left unset, writes a space as "+" and escapes &amp;, &lt; and &gt; in lowercase
        /// hex.
        /// </summary>
        [Fact]
        public void EncodingsDecodeWhatTheyEncode()
        {
            _host.Variables["text"] = "a b&<c>";
            Assert.Equal("a b&<c>", Run<EncodingBase64Activity>(new EncodingBase64Binder { RContentText = "YSBiJjxjPg==", RResultVariable = "result", Action = EncodingAction.Decode }));
            Assert.Equal("a+b%26%3cc%3e", Run<URLEncodingDecodingActivity>(new URLEncodeDecodeBinder { RContentText = "%text%", RResultVariable = "result" }));
            Assert.Equal("a b&<c>", Run<HTMLEncodingDecodingActivity>(new HTMLEncodeDecodeBinder { RContentText = "a b&amp;&lt;c&gt;", RResultVariable = "result", Action = EncodingAction.Decode }));
        }

        /// <summary>
        /// The input has percent signs around "25 a", which ActivityRuntime.Evaluate would take as
        /// a variable name and throw on; the expected "50% a b" shows the step decodes the text as
        /// written.
        /// </summary>
        [Fact]
        public void UrlDecodingKeepsPercentSignsOfLiteralText()
        {
            Assert.Equal("50% a b", Run<URLEncodingDecodingActivity>(new URLEncodeDecodeBinder { RContentText = "50%25 a%20b", RResultVariable = "result", Action = EncodingAction.Decode }));
        }

        /// <summary>
        /// The custom delimiter is itself filled from a variable, "%sep%" becoming "--", and
        /// Descending gives c, b, a. The blank line between two newlines yields an empty item
        /// rather than being skipped, and empty content yields no iterations.
        /// </summary>
        [Fact]
        public void LoopTextListSplitsAndSorts()
        {
            _host.Variables["sep"] = "--";
            Assert.Equal(new object[] { "c", "b", "a" }, Loop(new LoopTextListBinder { ContentText = "b--c--a", Delimiter = DelimiterType.Custom, CustomDelimiter = "%sep%", SortOrder = LoopSort.Descending }));
            Assert.Equal(new object[] { "a", "", "b" }, Loop(new LoopTextListBinder { ContentText = "a" + Environment.NewLine + Environment.NewLine + "b", Delimiter = DelimiterType.NewLine }));
            Assert.Empty(Loop(new LoopTextListBinder { ContentText = "", Delimiter = DelimiterType.Comma }));
        }
    }
}
