/*
 * Runs one round without Unity: each argument seeds one seat's fields in the Model. The timer and
 * play button then subscribe to Model changes. The game's state machine is polled every 20 ms
 * until it leaves WaitRound and PlayStart, and each played seat's win and balance offset is
 * printed.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using FruitSlots._SRC;
using SolreTec;
using ZalmeNo.Internal.Proto.QuadaNia;
using ZalmeNo.Tools.Anims.VFX;

var model = Model.Instance;
// Each argument splits into ints, so "1:2:250" is seat 1 with bet count 2 and real balance 250; a
// part that is not a number makes int.Parse throw.
foreach (var seat in args.Select(arg => arg.Split(':').Select(int.Parse).ToArray()))
{
    model.Set($"P{seat[0]}PlayerActiveStatus", true);
    model.Set($"P{seat[0]}BalanceReal", seat[2]);
    model.Set($"P{seat[0]}Bet", new PInstantFruitSlotBet { PlaceId = seat[0], Places = { new PInstantFruitSlotPlace { BetCount = seat[1] } } });
}

model.Set("BetCost", 100);
model.Set("States", new PInstantFruitSlotStates { CurrentState = new PInstantFruitSlotState { Id = 1 } });

var timer = new FruitTimer { Field = "RoundTimerTime" };
var glow = new AxAnim();
var button = new FruitPlayerSectorButtonPlay { Index = 1 };
// _glowAnim is non-public, so reflection fills it with the AxAnim whose IsPlaying is printed
// below.
typeof(FruitPlayerSectorButtonPlay).GetField("_glowAnim", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(button, glow);
var game = new FruitGame();
timer.OnEnable();
button.OnEnable();
// Added after the timer's own handler, so it runs second and prints text the timer has already
// updated.
model.EventManager.AddAction(Constants.OnChanged("RoundTimerTime"), () => Console.WriteLine($"timer: \"{timer.Text}\""));

model.Set("P1PlayButtonAnim", true);
Console.WriteLine($"glow: {glow.IsPlaying}");
game.Start();
while (game.Fsm.Current is "WaitRound" or "PlayStart")
{
    game.Update();
    Thread.Sleep(20);
}

model.Set("P1PlayButtonAnim", false);
Console.WriteLine($"glow: {glow.IsPlaying}");
Console.WriteLine($"state: {game.Fsm.Current}");
// State stays unset when no round is played, so the empty list prints no seats.
foreach (var played in model.Get<PInstantFruitSlotState>("State")?.Bets ?? new())
{
    Console.WriteLine($"seat {played.PlaceId}: win {played.TotalWin}, balance offset {model.GetLong($"P{played.PlaceId}BalanceOffset")}");
}
