using System; namespace Lanrabex.Browser{[System.Reflection.ObfuscationAttribute(Exclude=true, Feature="renaming", ApplyToMembers=true)] public enum WebsitePreference{Mobile, Desktop}}
