using System; namespace Lanrabex.Browser.BrowserModel{enum SslErrorCode{DataInvalid, Expired, Idmismatch, Invalid, MaxError, Notyetvalid, Untrusted}}
