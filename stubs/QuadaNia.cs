// Stand-in for the game server and its messages: a bet wins 0, 1 or 2 times its bet count.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZalmeNo.Internal.Proto.QuadaNia
{
    public class PInstantFruitSlotPlace
    {
        public int BetCount;
    }

    public class PInstantFruitSlotBet
    {
        public int PlaceId;
        public long StateId;
        public long TotalWin;
        public List<PInstantFruitSlotPlace> Places = new();
    }

    public class PInstantFruitSlotState
    {
        public long Id;
        public List<PInstantFruitSlotBet> Bets = new();
    }

    public class PInstantFruitSlotStates
    {
        public PInstantFruitSlotState CurrentState;
        public PInstantFruitSlotState PrevState;
    }

    public class PInstantFruitSlotGameRequest
    {
        public List<PInstantFruitSlotBet> PlaceBet = new();
    }

    public class PInstantFruitSlotGameResponse
    {
        public PInstantFruitSlotStates States;
    }

    public class PGameResponse
    {
        public PInstantFruitSlotGameResponse InstantFruitSlot;
    }

    public static class GameServer
    {
        public static PGameResponse Play(PInstantFruitSlotGameRequest request)
        {
            var played = new PInstantFruitSlotState { Id = request.PlaceBet.FirstOrDefault()?.StateId ?? 0 };
            played.Bets.AddRange(request.PlaceBet.Select(bet => new PInstantFruitSlotBet
            {
                PlaceId = bet.PlaceId,
                StateId = bet.StateId,
                Places = bet.Places,
                TotalWin = Random.Shared.Next(3) * bet.Places.Sum(p => p.BetCount)
            }));
            var states = new PInstantFruitSlotStates { PrevState = played, CurrentState = new PInstantFruitSlotState { Id = played.Id + 1 } };
            return new PGameResponse { InstantFruitSlot = new PInstantFruitSlotGameResponse { States = states } };
        }
    }
}
