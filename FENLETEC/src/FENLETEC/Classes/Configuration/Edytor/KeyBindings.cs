using System;
using System.Xml;
using System.Reflection;
using System.Collections.Generic;
using FENLETEC.Classes.Attributes;

namespace FENLETEC.Classes.Configuration.Edytor
{
    /// <summary>
    /// Editor shortcut keys stored as one XML element per command, named after the command.
    /// </summary>
    public sealed class KeyBindings : ConfigurationBase
    {
        /// <summary>
        /// Starts with one entry per enabled macro, so ReadConfiguration fills the entries of
        /// the macros; XML elements for unknown commands are skipped.
        /// </summary>
        public List<KeyAndCommand> Bindings = new List<KeyAndCommand>(30);

        /// <summary>
        /// Seeds Bindings with the methods marked VBMacro in the loaded assemblies that use this
        /// library (the editor's macros).
        /// </summary>
        public KeyBindings()
        {
            string rdzen = typeof(KeyBindings).Assembly.GetName().Name;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (!Array.Exists(a.GetReferencedAssemblies(), n => n.Name == rdzen))
                    continue;
                foreach (Type t in a.GetTypes())
                    foreach (MethodInfo m in t.GetMethods())
                    {
                        VBMacroAttribute vb = (VBMacroAttribute)Attribute.GetCustomAttribute(m, typeof(VBMacroAttribute), false);
                        if (vb != null && vb.EnableMacro)
                            Bindings.Add(new KeyAndCommand(m.Name, "", vb.FriendlyName));
                    }
            }
        }

        public override ConfigurationBase ReadConfiguration(XmlTextReader reader)
        {
            KeyBindings tmp = new KeyBindings();

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.EndElement) break;
                for (int i = 0; i < tmp.Bindings.Count; i++)
                {
                    if (tmp.Bindings[i].VBCommand == reader.LocalName)
                    {
                        // ReadElementString moves the reader past the element, so the next Read
                        // continues after it.
                        tmp.Bindings[i].Key = reader.ReadElementString();
                        break;
                    }
                }
            }
            return tmp;
        }
        
        /// <summary>
        /// Writes elements only, without a wrapper; the caller supplies the enclosing element.
        /// </summary>
        public override void WriteConfiguration(XmlTextWriter writer)
           {
            foreach (KeyAndCommand kac in this.Bindings)
            {
                writer.WriteElementString(kac.VBCommand, kac.Key);
            }
        }
    }
}
