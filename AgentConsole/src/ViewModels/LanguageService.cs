/*
 * Handler signature that receives a language string when the language changes.
 */
using System;
using System.Windows;
using BELTARIA.Agent.Console.ViewModels;

namespace BELTARIA.Agent.Console.ViewModels
{
    public delegate void LanguageChangedHandler(string language);
}
