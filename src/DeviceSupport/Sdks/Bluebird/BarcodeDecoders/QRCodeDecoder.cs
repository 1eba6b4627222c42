/*
 * Models the Bluebird QR Code decoder, whose one option, Inverse, is kept as an integer in slot
 * Int01 of the decoder's BarcodeDecoderMemento and read back as an InverseMode. The
 * IBarcodeDecoder members forward to the base class members.
 */
using System.Reflection;
using Lanrabex.DeviceSupport.BarcodeModel;

using Calcium.UserOptionsModel;


namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class QRCodeDecoder: BluebirdDecoderBase, IQRCodeDecoder
    {
        //  -----  Constructor  -----

        //  Default constructor
        public QRCodeDecoder(): this(null) {}   
        //  Full construcor
        public QRCodeDecoder(BarcodeDecoderMemento momento)
            : base(momento, 160, "QR Code") {}   

        
        //  Inverse
        private const InverseMode inverseDefaultValue= InverseMode.RegularOnly;
        /// <summary>
        /// With Int01 null the nullable cast yields null, so Inverse reads as RegularOnly; the
        /// Option attribute shows the same constant as its default.
        /// </summary>
        [Option(Title="Inverse", DefaultValue=inverseDefaultValue)]            
        public InverseMode Inverse
        {   get { return (InverseMode?) Memento.Int01 ?? inverseDefaultValue; }
            // Setting casts the enum to int and hands the old slot value, the new one and a writer
            // lambda to the inherited Set helper.
            set { Set(Memento.Int01, (int) value, (newValue) => { Memento.Int01= newValue; }); }   }


        //  -----  IBarcodeDecoder  -----               

        #region Interface implementation for IBarcodeDecoder.

        bool IBarcodeDecoder.Enabled                
        {   
            // Interface access goes to the same inherited members, so both paths share state.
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
