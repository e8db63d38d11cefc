// Stand-in for ArcGIS Engine (ESRI.ArcGIS.esriSystem): the stand-in's own persistence of its objects
// (elements, geometries, symbols, colours, fonts) for IPersistStream: every instance field is written, through
// a BinaryFormatter whose surrogate handles the stand-in's types; values that can't be written (windows,
// handlers) are left out.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace ESRI.ArcGIS.esriSystem
{
    /// <summary>
    /// Unlike ArcGIS, where each class saves and loads itself through its own IPersistStream code,
    /// here one reflection pass writes every field of this assembly's non-serializable types, keyed
    /// by declaring type and field name so that same-named fields of a base and a derived class
    /// stay apart.
    /// </summary>
    internal static class ObjectStreamer
    {
        internal static void Write(Stream stream, object graph)
        {
            new BinaryFormatter { SurrogateSelector = new Selector() }.Serialize(stream, graph);
        }

        internal static object Read(Stream stream)
        {
            return new BinaryFormatter { SurrogateSelector = new Selector() }.Deserialize(stream);
        }

        private static bool Own(Type t)
        {
            return t.Assembly == typeof(ObjectStreamer).Assembly && !t.IsSerializable;
        }

        private class Selector : ISurrogateSelector
        {
            private ISurrogateSelector m_next;

            public void ChainSelector(ISurrogateSelector selector) { m_next = selector; }
            public ISurrogateSelector GetNextSelector() { return m_next; }

            public ISerializationSurrogate GetSurrogate(Type type, StreamingContext context, out ISurrogateSelector selector)
            {
                selector = Own(type) ? this : null;
                return Own(type) ? new FieldSurrogate() : null;
            }
        }

        private class FieldSurrogate : ISerializationSurrogate
        {
            private static IEnumerable<FieldInfo> Fields(Type t)
            {
                for (; t != null && t != typeof(object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsNotSerialized && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                            yield return f;
            }

            public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
            {
                foreach (FieldInfo f in Fields(obj.GetType()))
                {
                    object v = f.GetValue(obj);
                    if (v != null && !v.GetType().IsSerializable && !Own(v.GetType()))
                        continue;
                    info.AddValue(f.DeclaringType.FullName + ":" + f.Name, v);
                }
            }

            public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
            {
                Dictionary<string, FieldInfo> fields = new Dictionary<string, FieldInfo>();
                foreach (FieldInfo f in Fields(obj.GetType()))
                    fields[f.DeclaringType.FullName + ":" + f.Name] = f;
                foreach (SerializationEntry e in info)
                {
                    FieldInfo f;
                    if (fields.TryGetValue(e.Name, out f))
                        f.SetValue(obj, e.Value);
                }
                return obj;
            }
        }
    }
}
