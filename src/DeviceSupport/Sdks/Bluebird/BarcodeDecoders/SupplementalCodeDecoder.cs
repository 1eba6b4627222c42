/*
 * Models the Bluebird supplemental code decoder with a mode, a redundancy count and an AIM
 * identifier flag, each kept in its own slot of the decoder's BarcodeDecoderMemento. Reads fall
 * back to a constant when the slot is null, and writes go through the inherited Set helper. The
 * IBarcodeDecoder members forward to the base class.
 */
using System.Reflection;
using Lanrabex.DeviceSupport.BarcodeModel;

using Calcium.UserOptionsModel;


namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class SupplementalCodeDecoder: BluebirdDecoderBase, ISupplementalCodeDecoder
    {
        //  -----  Constructor  -----

        //  Default constructor
        public SupplementalCodeDecoder(): this(null) {}   
        //  Full construcor
        public SupplementalCodeDecoder(BarcodeDecoderMemento momento)
            : base(momento, 170, "Supplemental Code") {}   

        
        //  Mode
        private const SupplementalCodeMode modeDefaultValue= SupplementalCodeMode.Ignore;
        /// <summary>
        /// Mode is stored as an integer in Int01 and read back through a nullable cast, so an unset
        /// slot reads as Ignore.
        /// </summary>
        [Option(Title="Mode", DefaultValue=modeDefaultValue)]            
        public SupplementalCodeMode Mode
        {   get { return (SupplementalCodeMode?) Memento.Int01 ?? modeDefaultValue; }
            set { Set(Memento.Int01, (int) value, (newValue) => { Memento.Int01= newValue; }); }   }
        
        //  Redundancy
        private const int redundancyDefaultValue= 0;
        /// <summary>
        /// Redundancy reads 0 while Int02 is null; a stored 0 and an unset slot read the same,
        /// though only the stored one is held in the memento.
        /// </summary>
        [Option(Title="Redundancy", DefaultValue=redundancyDefaultValue)]            
        public int Redundancy
        {   get { return Memento.Int02 ?? redundancyDefaultValue; }
            set { Set(Memento.Int02, value, (newValue) => { Memento.Int02= newValue; }); }   }
        
        //  AIM Identifier Enabled
        private const bool aimIdentifierEnabledDefaultValue= true;
        /// <summary>
        /// The one default of true in this class: an unset Bool01 reads as enabled, and only a
        /// stored false turns it off.
        /// </summary>
        [Option(Title="AIM Identifier Enabled", DefaultValue=aimIdentifierEnabledDefaultValue)]          
        public bool AimIdentifierEnabled
        {   get { return Memento.Bool01 ?? aimIdentifierEnabledDefaultValue; }
            set { Set(Memento.Bool01, value, (newValue) => { Memento.Bool01= newValue; }); }  }


        //  -----  IBarcodeDecoder  -----               

        #region Interface implementation for IBarcodeDecoder.

        bool IBarcodeDecoder.Enabled                
        {   
            // Forwarding keeps interface and class access on one shared state; DecoderId and Name
            // stay get-only here.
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
