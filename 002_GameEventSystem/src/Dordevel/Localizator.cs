// SKELETON: to be written
using System;
using UnityEngine;

namespace Dordevel
{
    public static class Localizator
    {
        public static string Translate(this string key, SystemLanguage language = SystemLanguage.Unknown) { throw new System.NotImplementedException(); }
    }
}
