/*
 * Describes the Japanese Post decoder for the Bluebird device layer; it has no options of its own,
 * so its constructors only pass a memento, the number 135 and the display name to
 * BluebirdDecoderBase.
 */
using System.Reflection;
using Lanrabex.DeviceSupport.BarcodeModel;


namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class JapanesePostDecoder: BluebirdDecoderBase, IJapanesePostDecoder
    {
        //  -----  Constructor  -----

        //  Default constructor
        public JapanesePostDecoder(): this(null) {}   
        //  Full construcor
        public JapanesePostDecoder(BarcodeDecoderMemento momento)
            : base(momento, 135, "Japanese Post") {}   
        

        //  -----  IBarcodeDecoder  -----               

        #region Interface implementation for IBarcodeDecoder.

        bool IBarcodeDecoder.Enabled                
        {   
            // Each explicit IBarcodeDecoder member forwards to the inherited member of the same
            // name, so interface callers and class callers share one state; DecoderId and Name
            // stay read-only through the interface.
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
