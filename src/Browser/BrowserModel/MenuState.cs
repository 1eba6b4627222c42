using System; namespace Lanrabex.Browser.BrowserModel{[System.Reflection.ObfuscationAttribute(Exclude=true, Feature="renaming", ApplyToMembers=true)] public enum MenuState{Expanded, Collapsed}}
