/*
 * Routed event arguments carrying an exception in a public field that callers fill after
 * construction.
 */
using System;
using System.Windows;

namespace JalteVel
{
    public class GifImageExceptionRoutedEventArgs : RoutedEventArgs
    {
        public Exception ErrorException;

        public GifImageExceptionRoutedEventArgs(RoutedEvent routedEvent, object obj) : base(routedEvent, obj) { }
    }
}
