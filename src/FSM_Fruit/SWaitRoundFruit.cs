/*
 * Runs the betting countdown before a spin. Entering it starts the timer, and a one-second loop
 * counts it down and publishes it as RoundTimerTime. The round returns to Ready when no bets
 * remain and moves to PlayStart when the count reaches zero. Once every active seat has a bet, the
 * timer is capped at the short-round length.
 */
using System.Collections.Generic;
using System.Linq;
using ZalmeNo.FSM;
using FruitSlots._SRC.Data;
using ZalmeNo.Internal.Proto.QuadaNia;

namespace FruitSlots._SRC.FSM_Fruit
{
    [State("WaitRound")]
    public class SWaitRoundFruit : ASGameBaseFruit
    {
        private const int TimeRoundLong = 3;
        private const int TimeRoundShort = 3;
        private int _timeSec;
        private bool _isShortRound;
        public override EFruitGameStatus GameStatus => EFruitGameStatus.Bet;

        [Enter]
        private void EnterThis()
        {
            _timeSec = TimeRoundLong;
            _isShortRound = false;
            CheckRoundTime(GetPlayerBets());
            Model.Set("RoundTimerTime", _timeSec);
        }
        
        [Loop(1f, 1f)]
        private void OnTimer()
        {
            // The count drops before it is checked, so a start value of 3 reaches PlayStart on the
            // third tick.
            _timeSec--;
            var playerBets = GetPlayerBets();
            if (playerBets.Count == 0)
            {
                Parent.Change("Ready");
                Model.Set("RoundTimerTime", 0);
                return;
            }
            CheckRoundTime(playerBets);
                
            Model.Set("RoundTimerTime", _timeSec);

            if (_timeSec <= 0)
            {
                Parent.Change("PlayStart");
            }
        }

        public void CheckRoundTime(List<PInstantFruitSlotBet> playerBets)
        {
            if (_isShortRound)
            {
                return;
            }

            // With no active seats, All returns true, so the round is treated as short.
            var isAllActive = Enumerable.Range(1, MaxPlayers)
                .Where(index => Model.GetBool($"P{index}PlayerActiveStatus")).All(index =>
                    playerBets.FirstOrDefault(b => b.PlaceId == index) != null);

            if (!isAllActive)
            {
                return;
            }

            _isShortRound = true;
            // Only lowers the timer, so a countdown already below the short length is kept as it
            // is.
            if (_timeSec > TimeRoundShort)
            {
                _timeSec = TimeRoundShort;
            }
        }
    }
}
