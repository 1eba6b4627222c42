namespace Lanrabex.Browser.ApplicationModel.ButtonSimulation{public enum KnownButton{Back, Home}}
