using Lanrabex.Browser.BrowserModel; namespace Lanrabex.Browser{interface IBrowserViewResolver{object FindView(BrowserViewModel viewModel);}}
