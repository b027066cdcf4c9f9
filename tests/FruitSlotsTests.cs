/*
 * Tests run the program's entry point with seat arguments and read its console output, or drive
 * the play button and timer directly through Model.Set. The field initializer gives each test a
 * fresh Model.Instance, since xUnit builds a new class instance per test.
 */
using System;
using System.IO;
using System.Reflection;
using FruitSlots._SRC;
using SolreTec;
using Xunit;
using ZalmeNo.Internal.Proto.QuadaNia;
using ZalmeNo.Tools.Anims.VFX;

namespace FruitSlots.Tests
{
    public class FruitSlotsTests
    {
        private readonly Model _model = Model.Instance = new Model();

        private static string Run(params string[] seats)
        {
            var output = new StringWriter();
            // The entry point reports only through Console, so redirecting it captures the result.
            Console.SetOut(output);
            typeof(FruitGame).Assembly.EntryPoint.Invoke(null, new object[] { seats });
            return output.ToString();
        }

        [Fact]
        public void RoundPlaysTheSeatsThatTheirBalanceCovers()
        {
            // With BetCost 100, seat 1 stakes 2 × 100 = 200, within its 250, and seat 2 stakes 3 ×
            // 100 = 300, above it, so only seat 1 should play.
            Assert.Contains("state: PlayStop", Run("1:2:250", "2:3:250"));
            var played = Assert.Single(_model.Get<PInstantFruitSlotState>("State").Bets);
            Assert.Equal(1, played.PlaceId);
            // StateId 1 is the program's current state Id, which the server copies into each
            // played bet.
            Assert.Equal(1, played.StateId);
            Assert.Equal(-played.TotalWin, _model.GetLong("P1BalanceOffset"));
            // A default of true fails the assert when the lock was never written, not just when it
            // is set.
            Assert.False(_model.GetBool("P1UpdateBalanceLock", true));
        }

        [Fact]
        public void RoundWithNoBetsGoesToReadyWithTheTimerAtZero()
        {
            Assert.Contains("state: Ready", Run());
            Assert.Equal(0, _model.GetInt("RoundTimerTime"));
        }

        [Fact]
        public void PlayButtonGlowsWithItsOwnFlagUntilDisabled()
        {
            var glow = new AxAnim();
            var button = new FruitPlayerSectorButtonPlay { Index = 1 };
            typeof(FruitPlayerSectorButtonPlay).GetField("_glowAnim", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(button, glow);
            button.OnEnable();

            _model.Set("P1PlayButtonAnim", true);
            Assert.True(glow.IsPlaying);
            // Another seat's flag must leave this glow alone.
            _model.Set("P2PlayButtonAnim", false);
            Assert.True(glow.IsPlaying);
            _model.Set("P1PlayButtonAnim", false);
            Assert.False(glow.IsPlaying);
            button.OnDisable();
            // After OnDisable, flag changes must no longer reach the glow.
            _model.Set("P1PlayButtonAnim", true);
            Assert.False(glow.IsPlaying);
        }

        [Fact]
        public void TimerShowsWholeSecondsAndNothingAtZero()
        {
            var timer = new FruitTimer { Field = "RoundTimerTime" };
            timer.OnEnable();

            _model.Set("RoundTimerTime", 3);
            // "3" rather than "3.0", the format SimpleTimer uses by default.
            Assert.Equal("3", timer.Text);
            _model.Set("RoundTimerTime", 0);
            Assert.Equal("", timer.Text);
        }
    }
}
