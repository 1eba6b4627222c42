using System; namespace Lanrabex.Browser.BrowserModel{[Serializable] enum RequestType{Page, Unknown}}
