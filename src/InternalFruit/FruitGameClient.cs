/*
 * Singleton client whose Request calls GameServer.Play at once, not on subscription, and wraps the
 * reply in a one-item observable; Log writes exceptions to standard error.
 */
using System;
using System.Reactive.Linq;
using ZalmeNo.Internal.Proto.QuadaNia;

namespace FruitSlots.InternalFruit
{
    public class FruitGameClient
    {
        public static FruitGameClient Instance { get; } = new();

        public IObservable<PGameResponse> Request(PInstantFruitSlotGameRequest request) => Observable.Return(GameServer.Play(request));
    }

    public static class Log
    {
        public static void Error(Exception exception) => Console.Error.WriteLine(exception);
    }
}
