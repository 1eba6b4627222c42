using System; namespace Lanrabex.Browser{[Serializable][System.Reflection.ObfuscationAttribute(Exclude=true, Feature="renaming", ApplyToMembers=true)] public enum CloseTabGesture{None, DoubleTap,}}
