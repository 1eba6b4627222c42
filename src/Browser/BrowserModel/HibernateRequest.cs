using System; namespace Lanrabex.Browser.BrowserModel{[System.Reflection.ObfuscationAttribute(Exclude=true, Feature="renaming")] enum HibernateRequest{GoInto, EmergeFrom}}
