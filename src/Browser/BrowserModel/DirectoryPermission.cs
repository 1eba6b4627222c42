using System; namespace Lanrabex.Browser.BrowserModel{enum DirectoryPermission{Private, Public}}
