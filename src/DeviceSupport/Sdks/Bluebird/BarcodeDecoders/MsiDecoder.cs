/*
 * Models the Bluebird MSI decoder with length limits and check-digit options kept in the decoder's
 * BarcodeDecoderMemento. Integer options use slots Int01 to Int04 and the transmit flag uses
 * Bool02; any slot still null reads as the matching constant, which is also the Option attribute's
 * DefaultValue. Enum options are stored as integers: each setter casts to int and each getter
 * casts the nullable int back. The IBarcodeDecoder members forward to the base class.
 */
using System.Reflection;
using Lanrabex.DeviceSupport.BarcodeModel;

using Calcium.UserOptionsModel;


namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class MsiDecoder: BluebirdDecoderBase, IMsiDecoder
    {
        //  -----  Constructor  -----

        //  Default constructor
        public MsiDecoder(): this(null) {}   
        //  Full construcor
        public MsiDecoder(BarcodeDecoderMemento momento)
            : base(momento, 150, "MSI") {}   

        
        //  Length Min
        private const int lengthMinDefaultValue= 3;
        /// <summary>
        /// With nothing stored the range reads 3 to 30; each bound has its own slot, so either can
        /// change alone.
        /// </summary>
        [Option(Title="Minimum Length", DefaultValue=lengthMinDefaultValue)]            
        public int LengthMin
        {   get { return Memento.Int01 ?? lengthMinDefaultValue; }
            set { Set(Memento.Int01, value, (newValue) => { Memento.Int01= newValue; }); }   }    
        
        //  Length Max
        private const int lengthMaxDefaultValue= 30;
        [Option(Title="Maximum Length", DefaultValue=lengthMaxDefaultValue)]            
        public int LengthMax
        {   get { return Memento.Int02 ?? lengthMaxDefaultValue; }
            set { Set(Memento.Int02, value, (newValue) => { Memento.Int02= newValue; }); }   }    
        
        //  Check Digit
        private const MsiCheckDigit checkDigitDefaultValue= MsiCheckDigit.Check1;
        /// <summary>
        /// A null Int03 casts to a null MsiCheckDigit, so the ?? falls back to Check1; any stored
        /// integer casts to the enum even if no named member has that value.
        /// </summary>
        [Option(Title="Check Digit", DefaultValue=checkDigitDefaultValue)]            
        public MsiCheckDigit CheckDigit
        {   get { return (MsiCheckDigit?) Memento.Int03 ?? checkDigitDefaultValue; }
            set { Set(Memento.Int03, (int) value, (newValue) => { Memento.Int03= newValue; }); }   }
        
        //  Check Digit Algorithm
        private const MsiCheckDigitAlgorithm checkDigitAlgorithmDefaultValue= MsiCheckDigitAlgorithm.Mod10_10;
        [Option(Title="Check Digit Algorithm", DefaultValue=checkDigitAlgorithmDefaultValue)]            
        public MsiCheckDigitAlgorithm CheckDigitAlgorithm
        {   get { return (MsiCheckDigitAlgorithm?) Memento.Int04 ?? checkDigitAlgorithmDefaultValue; }
            // The cast to int is needed because the memento slot holds integers, not the enum
            // type.
            set { Set(Memento.Int04, (int) value, (newValue) => { Memento.Int04= newValue; }); }   }
        
        //  Check Digit Transmit
        private const bool checkDigitTransmitDefaultValue= false;
        /// <summary>
        /// This flag lives in Bool02; giving another option in this class the same slot would make
        /// the two settings overwrite each other.
        /// </summary>
        [Option(Title="Transmit Check Digit", DefaultValue=checkDigitTransmitDefaultValue)]            
        public bool CheckDigitTransmit
        {   get { return Memento.Bool02 ?? checkDigitTransmitDefaultValue; }
            set { Set(Memento.Bool02, value, (newValue) => { Memento.Bool02= newValue; }); }   }


        //  -----  IBarcodeDecoder  -----               

        #region Interface implementation for IBarcodeDecoder.

        bool IBarcodeDecoder.Enabled                
        {   
            // Forwarding keeps interface access and class access on one shared state.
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
