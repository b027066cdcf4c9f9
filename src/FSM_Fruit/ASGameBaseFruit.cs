/*
 * Base for the fruit game's states: each reports a status, writes the round state to the Model's
 * "State" field, and gathers bets from seat fields P1Bet through P6Bet, skipping seats with no
 * bet.
 */
using System.Collections.Generic;
using System.Linq;
using SolreTec;
using ZalmeNo.FSM;
using FruitSlots._SRC.Data;
using ZalmeNo.Internal.Proto.QuadaNia;

namespace FruitSlots._SRC.FSM_Fruit
{
    public abstract class ASGameBaseFruit : AState
    {
        protected const int MaxPlayers = 6;
        public abstract EFruitGameStatus GameStatus { get; }
        protected Model Model => Model.Instance;

        protected PInstantFruitSlotState State
        {
            set => Model.Set("State", value);
        }

        protected List<PInstantFruitSlotBet> GetPlayerBets()
        {
            return Enumerable.Range(1, MaxPlayers).Select(index => Model.Get<PInstantFruitSlotBet>($"P{index}Bet"))
                .Where(bet => bet != null).ToList();
        }
    }
}
