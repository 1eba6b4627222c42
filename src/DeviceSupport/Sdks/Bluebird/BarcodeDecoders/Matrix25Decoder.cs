/*
 * Models the Bluebird Matrix25 decoder and its user-editable options. Each option property reads
 * one nullable slot of the decoder's BarcodeDecoderMemento and falls back to a constant when the
 * slot is null. Writes go through the inherited Set helper with a lambda that stores the new value
 * in that slot. The Option attribute on each property repeats the same constant as its
 * DefaultValue, so the shown default and the fallback stay equal. The IBarcodeDecoder members
 * forward to the base class.
 */
using System.Reflection;
using Lanrabex.DeviceSupport.BarcodeModel;

using Calcium.UserOptionsModel;


namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class Matrix25Decoder: BluebirdDecoderBase, IMatrix25Decoder
    {
        //  -----  Constructor  -----

        //  Default constructor
        public Matrix25Decoder(): this(null) {}   
        //  Full construcor
        public Matrix25Decoder(BarcodeDecoderMemento momento)
            : base(momento, 140, "Matrix25") {}   

        
        //  Length Min
        private const int lengthMinDefaultValue= 3;
        /// <summary>
        /// Until Int01 is assigned, LengthMin reads as 3; once a value such as 5 is stored, the
        /// getter returns 5.
        /// </summary>
        [Option(Title="Minimum Length", DefaultValue=lengthMinDefaultValue)]            
        public int LengthMin
        {   get { return Memento.Int01 ?? lengthMinDefaultValue; }
            // Set receives the current slot value, the new value and a lambda that writes Int01;
            // the property passes the value on as given.
            set { Set(Memento.Int01, value, (newValue) => { Memento.Int01= newValue; }); }   }    
        
        //  Length Max
        private const int lengthMaxDefaultValue= 20;
        /// <summary>
        /// The upper bound has its own slot, Int02, and reads as 20 while that slot is null.
        /// </summary>
        [Option(Title="Maximum Length", DefaultValue=lengthMaxDefaultValue)]            
        public int LengthMax
        {   get { return Memento.Int02 ?? lengthMaxDefaultValue; }
            set { Set(Memento.Int02, value, (newValue) => { Memento.Int02= newValue; }); }   }    
        
        //  Check Digit Enabled
        private const bool checkDigitEnabledDefaultValue= false;
        [Option(Title="Check Digit Enabled", DefaultValue=checkDigitEnabledDefaultValue)]          
        public bool CheckDigitEnabled
        {   get { return Memento.Bool01 ?? checkDigitEnabledDefaultValue; }
            // The two check-digit flags use separate slots, Bool01 and Bool02, so each falls back
            // to false on its own.
            set { Set(Memento.Bool01, value, (newValue) => { Memento.Bool01= newValue; }); }  }
        
        //  Check Digit Transmit
        private const bool checkDigitTransmitDefaultValue= false;
        [Option(Title="Transmit Check Digit", DefaultValue=checkDigitTransmitDefaultValue)]            
        public bool CheckDigitTransmit
        {   get { return Memento.Bool02 ?? checkDigitTransmitDefaultValue; }
            set { Set(Memento.Bool02, value, (newValue) => { Memento.Bool02= newValue; }); }   }

        //  Redundancy
        private const bool redundancyDefaultValue= false;     
        [Option(Title="Redundancy", DefaultValue=redundancyDefaultValue)]                   
        public bool Redundancy
        {   get { return Memento.Bool03 ?? redundancyDefaultValue; }
            // Redundancy takes Bool03; any new option on this class needs a slot no other property
            // here uses, or the two would overwrite each other.
            set { Set(Memento.Bool03, value, (newValue) => { Memento.Bool03= newValue; }); }  }
        

        //  -----  IBarcodeDecoder  -----               

        #region Interface implementation for IBarcodeDecoder.

        bool IBarcodeDecoder.Enabled                
        {   
            // Interface calls forward to the inherited members, so both paths share one state.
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
