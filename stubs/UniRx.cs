// Stand-in for UniRx: all runs on one thread here, so ObserveOnMainThread hands the source on as it is.
using System;

namespace UniRx
{
    public static class MainThreadObservableExtensions
    {
        public static IObservable<T> ObserveOnMainThread<T>(this IObservable<T> source) => source;
    }
}
