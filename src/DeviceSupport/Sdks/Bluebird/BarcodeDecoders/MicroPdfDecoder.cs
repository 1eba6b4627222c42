/*
 * Describes the Micro PDF decoder for the Bluebird device layer; it defines no options, so its
 * constructors only pass a memento, the number 147 and the display name to BluebirdDecoderBase.
 */
using System.Reflection;
using Lanrabex.DeviceSupport.BarcodeModel;


namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class MicroPdfDecoder: BluebirdDecoderBase, IMicroPdfDecoder
    {
        //  -----  Constructor  -----

        //  Default constructor
        public MicroPdfDecoder(): this(null) {}   
        //  Full construcor
        public MicroPdfDecoder(BarcodeDecoderMemento momento)
            : base(momento, 147, "Micro PDF") {}   
        

        //  -----  IBarcodeDecoder  -----               

        #region Interface implementation for IBarcodeDecoder.

        bool IBarcodeDecoder.Enabled                
        {   
            // The explicit interface members forward to the inherited members of the same name, so
            // interface callers and direct callers share state; only Enabled, DeviceSdkId and
            // Memento can be set through the interface.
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
