/*
 * Describes the PDF417 decoder for the Bluebird device layer; it adds no options, so its
 * constructors only hand a memento, the number 155 and the display name to BluebirdDecoderBase.
 */
using System.Reflection;
using Lanrabex.DeviceSupport.BarcodeModel;


namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class Pdf417Decoder: BluebirdDecoderBase, IPdf417Decoder
    {
        //  -----  Constructor  -----

        //  Default constructor
        public Pdf417Decoder(): this(null) {}   
        //  Full construcor
        public Pdf417Decoder(BarcodeDecoderMemento momento)
            : base(momento, 155, "PDF417") {}   
        

        //  -----  IBarcodeDecoder  -----               

        #region Interface implementation for IBarcodeDecoder.

        bool IBarcodeDecoder.Enabled                
        {   
            // The explicit members forward to the inherited Enabled, DeviceSdkId, DecoderId, Name
            // and Memento, so the interface and the class expose one shared state; DecoderId and
            // Name are read-only here.
            get { return Enabled; }
            set { Enabled = value; }
        }
        int IBarcodeDecoder.DeviceSdkId             
        {   
            get { return DeviceSdkId; }
            set { DeviceSdkId = value; }
        }
        int IBarcodeDecoder.DecoderId               
        {   
            get { return DecoderId; }
        }
        string IBarcodeDecoder.Name                 
        {   
            get { return Name; }
        }       
        BarcodeDecoderMemento IBarcodeDecoder.Memento
        {   
            get { return Memento; }
            set { Memento= value; }
        }       
                        
        #endregion
    }
}
