using System; namespace Lanrabex.Browser.Controls{[System.Reflection.ObfuscationAttribute(Exclude=true, Feature="renaming")] public enum AddressBarMode{Normal, ReadOnly}}
