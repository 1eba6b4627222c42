namespace Lanrabex.Browser.Controls{[System.Reflection.ObfuscationAttribute(Exclude=true, Feature="renaming", ApplyToMembers=true)] public enum FullScreenMode{None, Modal}}
