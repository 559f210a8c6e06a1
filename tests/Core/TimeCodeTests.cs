/*
 * Checks TimeCode on the 25 fps and 30000/1001 grids, where Value counts ticks of 1/Scale second
 * and Step ticks make one frame. It then covers the Disabled value, Rational rates, and SMPTE text
 * in both directions through MedullaMedia.
 */
using System;
using melveLia.MedullaClr.MediaClr;
using Xunit;

namespace tests.Core {
	public class TimeCodeTests {
		static readonly Rational Pal = new Rational(25, 1);
		static readonly Rational Ntsc = Rational.RateNtsc2997;

		static void Same(long value, long step, long scale, TimeCode tc) {
			Assert.Equal(new[] { value, step, scale }, new[] { tc.Value, tc.Step, tc.Scale });
		}

		[Fact]
		public void FromRoundSecondsSnapsToTheFrameGrid() {
			// 10.01 s × 25 = 250.25 frames, which snaps to 250.
			Same(250, 1, 25, TimeCode.FromRoundSeconds(10.01m, Pal.Reciprocal));
			// 0.5 s is 12.5 frames and becomes 13, so a half rounds up here.
			Same(13, 1, 25, TimeCode.FromRoundSeconds(0.5m, Pal.Reciprocal));
			TimeCode ntsc = TimeCode.FromRoundSeconds(1m, Ntsc.Reciprocal);
			// One second is about 29.97 frames of 1001 ticks. It snaps to 30 frames, 30 × 1001 =
			// 30030 ticks, which read back as 30030 / 30000 = 1.001 s.
			Same(30030, 1001, 30000, ntsc);
			Assert.Equal(1.001m, ntsc.Time);
			Assert.Equal(30, ntsc.FrameNumber);
		}

		[Fact]
		public void ComparesExactTimesAcrossGrids() {
			TimeCode ntsc0 = TimeCode.Ntsc2997Frame0, pal0 = new TimeCode(0, 1, 25);
			// Both frame 0s mean 0 s, yet == and ValueEquals report them as different while <= and
			// >= hold, so ordering goes by time and equality also goes by grid.
			Assert.False(ntsc0 == pal0);
			Assert.False(TimeCode.ValueEquals(ntsc0, pal0));
			Assert.False(ntsc0 < pal0 || ntsc0 > pal0);
			Assert.True(ntsc0 >= pal0 && ntsc0 <= pal0);
			Assert.True(new TimeCode(25, 1, 25) < new TimeCode(30030, 1001, 30000));
			Assert.True(new TimeCode(30030, 1001, 30000) > new TimeCode(25, 1, 25));
		}

		[Fact]
		public void DisabledEqualsOnlyItselfAndReadsAsZero() {
			TimeCode disabled = TimeCode.Disabled;
			Assert.True(disabled == TimeCode.Disabled);
			Assert.True(TimeCode.Disabled != new TimeCode(long.MinValue, 1, 25));
			Assert.Equal(0m, TimeCode.Disabled.Time);
			Assert.Equal(0, TimeCode.Disabled.FrameNumber);
			Assert.Equal("--:--:--:--", MedullaMedia.SmpteTimeCodeTextFrom(TimeCode.Disabled));
		}

		[Fact]
		public void RationalRatesAndReciprocal() {
			Assert.Equal("29.970", Ntsc.Rate.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture));
			Assert.True(Ntsc.Reciprocal == new Rational(1001, 30000));
			// A zero denominator gives 0 for Rate and IRate rather than an exception.
			Assert.Equal(0m, new Rational(0, 0).Rate);
			Assert.Equal(0m, new Rational(0, 0).IRate);
		}

		[Fact]
		public void SmpteTextCountsWholeFramesAtTheRoundedRate() {
			Assert.Equal("00:00:10:00", MedullaMedia.SmpteTimeCodeTextFrom(new TimeCode(250, 1, 25)));
			// 30030 / 1001 = 30 frames, which at the rate rounded to 30 is exactly one second.
			Assert.Equal("00:00:01:00", MedullaMedia.SmpteTimeCodeTextFrom(new TimeCode(30030, 1001, 30000)));
			// 90000 frames / 25 = 3600 s, one hour.
			Assert.Equal("01:00:00:00", MedullaMedia.SmpteTimeCodeTextFrom(new TimeCode(90000, 1, 25)));
			Assert.Equal("00:00:00:00", MedullaMedia.SmpteTimeCodeTextFrom(TimeCode.From(0, 1, 1)));
		}

		[Fact]
		public void SmpteParseTakesFourGroupsOnTheRateGrid() {
			TimeCode tc;
			Assert.True(MedullaMedia.TryParseSmpteTimeCode(out tc, "00:00:10:05", Pal));
			Same(255, 1, 25, tc);
			Assert.True(MedullaMedia.TryParseSmpteTimeCode(out tc, "00:00:01:00", Ntsc));
			Same(30030, 1001, 30000, tc);
			// Three groups, a frame equal to the rate, minute 60, a non-digit and empty text each
			// fail and leave tc as Disabled.
			foreach (string text in new[] { "00:00:1", "00:00:00:25", "00:60:00:00", "00:00:0x:00", "" }) {
				Assert.False(MedullaMedia.TryParseSmpteTimeCode(out tc, text, Pal));
				Assert.True(tc == TimeCode.Disabled);
			}
			// A rate with a zero numerator rejects even 00:00:00:00.
			Assert.False(MedullaMedia.TryParseSmpteTimeCode(out tc, "00:00:00:00", new Rational(0, 1)));
		}
	}
}
