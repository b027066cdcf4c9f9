/*
 * Runs the spin phase of a round. Entering it fires the reels-start event and sends the bets each
 * seat can afford, locking balance updates for those seats. A successful reply stores the server's
 * previous state as the result, sets each seat's balance offset to minus its total win and unlocks
 * it. A 0.1-second loop moves to PlayStop once a reply is stored and more than two seconds have
 * passed since entry. A failed request unlocks the seats and returns to Ready.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalmeNo.FSM;
using FruitSlots.InternalFruit;
using FruitSlots._SRC.Data;
using ZalmeNo.Internal.Proto.QuadaNia;
using UniRx;

namespace FruitSlots._SRC.FSM_Fruit
{
    [State("PlayStart")]
    public class SPlayStartFruit : ASGameBaseFruit
    {
        private PInstantFruitSlotState _winState;
        private DateTime _timePlayStart;
        public override EFruitGameStatus GameStatus => EFruitGameStatus.PlayStart;

        [Enter]
        public void EnterThis()
        {
            // The result from a previous visit is cleared so the loop cannot finish before this
            // round's reply arrives.
            _winState = null;
            _timePlayStart = DateTime.Now;

            Model.EventManager.Invoke("OnReelsStart");

            SendPlayerBets();
        }

        [Loop(0.1f)]
        private void CheckComplete()
        {
            if (_winState is null)
            {
                return;
            }

            // Keeps the reels spinning at least two seconds, even when the server answers sooner.
            if (DateTime.Now.Subtract(_timePlayStart).TotalMilliseconds <= 2000)
            {
                return;
            }

            State = _winState;
            Parent.Change("PlayStop");
        }

        private void SendPlayerBets()
        {
            var request = new PInstantFruitSlotGameRequest();
            var returnStateId = Model.Get<PInstantFruitSlotStates>("States").CurrentState.Id;
            // A seat's bet is sent only if its total bet count fits its real balance divided by
            // the bet cost, using integer division. With a balance of 95 and a cost of 10 the
            // limit is 9, so a bet totalling 10 is dropped.
            request.PlaceBet.AddRange(GetPlayerBets().Where(b => b.Places.Sum(p => p.BetCount) <= Model.GetLong($"P{b.PlaceId}BalanceReal") / Model.GetInt("BetCost")));
            foreach (var bet in request.PlaceBet)
            {
                // Holds balance updates for this seat until the reply or an error clears the lock.
                Model.Set($"P{bet.PlaceId}UpdateBalanceLock", true);
                bet.StateId = returnStateId;
            }

            FruitGameClient.Instance.Request(request).ObserveOnMainThread().Subscribe(res =>
            {
                // The game state after this play is taken from the reply's previous state, which
                // holds the settled bets and wins.
                _winState = res.InstantFruitSlot.States.PrevState;
                foreach (var bet in _winState.Bets)
                {
                    Model.Set($"P{bet.PlaceId}BalanceOffset", -bet.TotalWin);
                    Model.Set($"P{bet.PlaceId}UpdateBalanceLock", false);
                    Model.EventManager.Invoke($"OnP{bet.PlaceId}UpdateBalanceHard");
                }
            }, err =>
            {
                Log.Error(err);
                foreach (var bet in request.PlaceBet)
                {
                    Model.Set($"P{bet.PlaceId}UpdateBalanceLock", false);
                }

                Parent.Change("Ready");
            });
        }
    }
}
