/*
 * Builds strings by placing a value from LocalizedStrings.Messages between a shared Prefix and
 * Suffix. Prefix and Suffix are read once, when the type is first initialized. The middle part is
 * fetched again on each call. ComposeText, ComposedText and ComposeName use one middle value
 * (wkn87W_C), while ComposeLabel, ComposeTitle, ComposeKey and ComposeValue use another (dlu).
 */
using Newtonsoft.Json;
using UnityEngine;
using AdSdk;

namespace AdSdk
{
    /// <summary>
    /// Database Table
    /// </summary>
    [OPS.Obfuscator.Attribute.NotObfuscatedCauseAttribute("Namespace: Because of the global Namespace obfuscation settings.")]
    public class TextComposer:object
    {
        /// <summary>
        /// Set once during static initialization and reused by every compose member, so a change
        /// here alters the start of all seven results.
        /// </summary>
        public static readonly string Prefix = LocalizedStrings.Messages.y1jTb5yR();//テーブル名の前に付けられる文字列
        public static readonly string Suffix = LocalizedStrings.Messages.sAOiEKor();//テーブル名の後に付けられる文字列

        /// <summary>
        /// SaveData Table
        /// </summary>
        /// <returns>String</returns>
        [System.Runtime.CompilerServices.SpecialName]
        public static string ComposeText()
        {
            // Worked example: with Prefix "p_", a middle value of "x" and Suffix "_s", the result
            // is "p_x_s". C# string concatenation treats a null part as empty.
            return Prefix + LocalizedStrings.Messages.wkn87W_C() + Suffix;
        }
        /// <summary>
        /// Returns the same text as ComposeText but has its own copy of the expression, so the two
        /// bodies must be edited together.
        /// </summary>
        public static string ComposedText { get {return Prefix + LocalizedStrings.Messages.wkn87W_C() + Suffix; } }//上と同じ名前

        /// <summary>
        /// SaveData Table
        /// </summary>
        /// <returns>String</returns>
        [System.Runtime.CompilerServices.SpecialName]
        public static string ComposeName()
        {
            return Prefix + LocalizedStrings.Messages.wkn87W_C() + Suffix;
        }

        /// <summary>
        /// GameCoins Table
        /// </summary>
        /// <returns>String</returns>
        [System.Runtime.CompilerServices.SpecialName]
        public static string ComposeLabel()
        {
            // Uses dlu rather than wkn87W_C, so this result matches ComposeText only if both
            // middle values are equal.
            return Prefix + LocalizedStrings.Messages.dlu() + Suffix;
        }

        /// <summary>
        /// Table name
        /// </summary>
        /// <returns>String</returns>
        [System.Runtime.CompilerServices.SpecialName]
        public static string ComposeTitle()
        {
            return Prefix + LocalizedStrings.Messages.dlu() + Suffix;
        }

        /// <summary>
        /// GameHero Table
        /// </summary>
        /// <returns>String</returns>
        [System.Runtime.CompilerServices.SpecialName]
        public static string ComposeKey()
        {
            return Prefix + LocalizedStrings.Messages.dlu() + Suffix;
        }

        /// <summary>
        /// GameProduct Table
        /// </summary>
        /// <returns>String</returns>
        [System.Runtime.CompilerServices.SpecialName]
        public static string ComposeValue()
        {
            // Has the same body as ComposeLabel, ComposeTitle and ComposeKey, and editing one of
            // them does not change the others.
            return Prefix + LocalizedStrings.Messages.dlu() + Suffix;
        }
    }
}
