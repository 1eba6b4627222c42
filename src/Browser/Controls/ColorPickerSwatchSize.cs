using System; namespace Lanrabex.Browser.Controls{[System.Reflection.ObfuscationAttribute(Exclude=true, Feature="renaming", ApplyToMembers=true)] public enum ColorPickerSwatchSize{Small=1, Large=2}}
