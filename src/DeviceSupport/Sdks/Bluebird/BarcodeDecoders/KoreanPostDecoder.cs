/*
 * Describes the Korean Post decoder for the Bluebird device layer; it adds no options, so its
 * constructors only hand a memento, the number 138 and the display name to BluebirdDecoderBase.
 */
using System.Reflection;
using Lanrabex.DeviceSupport.BarcodeModel;


namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class KoreanPostDecoder: BluebirdDecoderBase, IKoreanPostDecoder
    {
        //  -----  Constructor  -----

        //  Default constructor
        public KoreanPostDecoder(): this(null) {}   
        //  Full construcor
        public KoreanPostDecoder(BarcodeDecoderMemento momento)
            : base(momento, 138, "Korean Post") {}   
        

        //  -----  IBarcodeDecoder  -----               

        #region Interface implementation for IBarcodeDecoder.

        bool IBarcodeDecoder.Enabled                
        {   
            // These explicit members forward to the inherited Enabled, DeviceSdkId, DecoderId,
            // Name and Memento, so both access paths see the same values; DecoderId and Name have
            // no setter here.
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
