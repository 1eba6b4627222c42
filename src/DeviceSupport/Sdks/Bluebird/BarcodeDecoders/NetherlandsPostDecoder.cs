/*
 * Describes the Netherlands Post decoder for the Bluebird device layer; it has no settings of its
 * own, so its constructors only give a memento, the number 153 and the display name to
 * BluebirdDecoderBase.
 */
using System.Reflection;
using Lanrabex.DeviceSupport.BarcodeModel;


namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class NetherlandsPostDecoder: BluebirdDecoderBase, INetherlandsPostDecoder
    {
        //  -----  Constructor  -----

        //  Default constructor
        public NetherlandsPostDecoder(): this(null) {}   
        //  Full construcor
        public NetherlandsPostDecoder(BarcodeDecoderMemento momento)
            : base(momento, 153, "Netherlands Post") {}   
        

        //  -----  IBarcodeDecoder  -----               

        #region Interface implementation for IBarcodeDecoder.

        bool IBarcodeDecoder.Enabled                
        {   
            // Every explicit IBarcodeDecoder member forwards to the inherited member of the same
            // name, so setting a value through the interface changes what the class reports;
            // DecoderId and Name cannot be set this way.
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
