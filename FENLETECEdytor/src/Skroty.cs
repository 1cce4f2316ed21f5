using System;
using System.Reflection;

using Word = Microsoft.Office.Interop.Word;

using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.Configuration.Edytor;

namespace FENLETEC.Edytor
{
    /// <summary>
    /// The ALT+key shortcuts of the add-in's macros, kept in the key bindings of Word's Normal
    /// template: bound at startup from the settings, removed at shutdown.
    /// </summary>
    public static class Skroty
    {
        /// <summary>Binds ALT plus its key to every macro that has a key in the settings.</summary>
        public static void Dodaj()
        {
            foreach (KeyAndCommand kac in EdytorConfiguration.Edytor.KeyBinds.Bindings)
            {
                if (kac.Key != "")
                {
                    setKeyToVBMacro(kac.VBCommand, Word.WdKey.wdKeyAlt, (Word.WdKey)Enum.Parse(typeof(Word.WdKey), kac.Key));
                }
            }
        }

        /// <summary>Clears every binding whose command names one of the add-in's macros.</summary>
        public static void Usun()
        {
            Connect.mWordApp.CustomizationContext = Connect.mWordApp.NormalTemplate;
            foreach (KeyAndCommand kac in AKT3KBUtils.GetKeyBindingsNames())
            {
                foreach (Word.KeyBinding key in Connect.mWordApp.KeyBindings)
                {
                    if (key.Command.IndexOf(kac.VBCommand) > -1)
                    {
                        key.Clear();
                    }
                }
            }
        }

        public static void setKeyToVBMacro(string command, Word.WdKey modifier, Word.WdKey key)
        {
            object k = key;
            object missing = Missing.Value;
            Connect.mWordApp.CustomizationContext = Connect.mWordApp.NormalTemplate;
            Connect.mWordApp.KeyBindings.Add(Word.WdKeyCategory.wdKeyCategoryMacro, command, Connect.mWordApp.BuildKeyCode(modifier, ref k, ref missing, ref missing), ref missing, ref missing);
        }
    }
}
