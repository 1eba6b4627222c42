namespace Lanrabex.Browser{static class OptionTemplateNames{public const string BooleanWithCommand="BooleanWithCommand";}}
