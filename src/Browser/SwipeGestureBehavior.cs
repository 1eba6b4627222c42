using System; namespace Lanrabex.Browser{[System.Reflection.ObfuscationAttribute(Exclude=true, Feature="renaming")] enum SwipeGestureBehavior{None, SwitchTabs}}
