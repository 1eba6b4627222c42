using System; namespace Lanrabex.Browser.BrowserModel{enum PageElementType{Unknown, Anchor, Phone, Geo, Email, Image, ImageAnchor, SrcAnchor, SrcImageAnchor, EditText}}
