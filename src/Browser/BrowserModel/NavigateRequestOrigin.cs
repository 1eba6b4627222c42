namespace Lanrabex.Browser.BrowserModel{[System.Reflection.ObfuscationAttribute(Exclude=true, Feature="renaming", ApplyToMembers=true)] public enum NavigateRequestOrigin{Internal, External}}
