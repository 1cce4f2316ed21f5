using System.Xml;
using System.Collections.Generic;

namespace FENLETEC.Classes.Configuration.Edytor
{
    /// <summary>
    /// Editor shortcut keys stored as one XML element per command, named after the command.
    /// </summary>
    public sealed class KeyBindings : ConfigurationBase
    {
        /// <summary>
        /// Starts empty, so ReadConfiguration only fills entries that were added to the list
        /// beforehand; XML elements for unknown commands are skipped.
        /// </summary>
        public List<KeyAndCommand> Bindings = new List<KeyAndCommand>(30);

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
