/*
 * Describes the MaxiCode decoder for the Bluebird device layer; with no options of its own, its
 * constructors just pass a memento, the number 145 and the display name to BluebirdDecoderBase.
 */
using System.Reflection;
using Lanrabex.DeviceSupport.BarcodeModel;


namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class MaxiCodeDecoder: BluebirdDecoderBase, IMaxiCodeDecoder
    {
        //  -----  Constructor  -----

        //  Default constructor
        public MaxiCodeDecoder(): this(null) {}   
        //  Full construcor
        public MaxiCodeDecoder(BarcodeDecoderMemento momento)
            : base(momento, 145, "MaxiCode") {}   
        

        //  -----  IBarcodeDecoder  -----               

        #region Interface implementation for IBarcodeDecoder.

        bool IBarcodeDecoder.Enabled                
        {   
            // Each explicit IBarcodeDecoder member forwards to the inherited member with the same
            // name, so values set through the interface are the ones the class itself reports;
            // DecoderId and Name are get-only here.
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
