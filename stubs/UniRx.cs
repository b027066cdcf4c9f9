// Stand-in for UniRx: one thread here, so ObserveOnMainThread hands the source on.
using System;

namespace UniRx
{
    public static class MainThreadObservableExtensions
    {
        public static IObservable<T> ObserveOnMainThread<T>(this IObservable<T> source) => source;
    }
}
