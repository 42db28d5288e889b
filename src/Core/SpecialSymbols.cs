/*
 * Holds one constant; [Obsolete] makes every use raise a compiler warning.
 */
using System;

namespace MagicScreenshotWPF.Core
{
    [Obsolete]
    public class SpecialSymbols
    {
        public const string BACKSPACE = "BACKSPACE";  //0x08
    }   
}
