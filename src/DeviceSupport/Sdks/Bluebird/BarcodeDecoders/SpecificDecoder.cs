/*
 * Models the Bluebird Specific decoder with three enum options: redundancy level, security level
 * and intercharacter gap size. Each is stored as an integer in its own memento slot, Int01, Int02
 * and Int03, and read back through a nullable cast, so an unset slot yields the constant named as
 * the Option attribute's default. Writes pass through the inherited Set helper. The
 * IBarcodeDecoder members forward to the base class.
 */
using System.Reflection;
using Lanrabex.DeviceSupport.BarcodeModel;

using Calcium.UserOptionsModel;


namespace Lanrabex.DeviceSupport.Sdks.Bluebird.BarcodeDecoders
{
    [Obfuscation(Exclude = true, Feature = "renaming", ApplyToMembers = true)]
    public class SpecificDecoder: BluebirdDecoderBase, ISpecificDecoder
    {
        //  -----  Constructor  -----

        //  Default constructor
        public SpecificDecoder(): this(null) {}   
        //  Full construcor
        public SpecificDecoder(BarcodeDecoderMemento momento)
            : base(momento, 165, "Specific") {}   

        
        //  Redundancy Level
        private const SpecificRedundancyLevel redundancyLevelDefaultValue= SpecificRedundancyLevel.Level1;
        /// <summary>
        /// Until Int01 holds a value, RedundancyLevel reads as Level1; storing an enum value puts
        /// its integer form in Int01.
        /// </summary>
        [Option(Title="Redundancy Level", DefaultValue=redundancyLevelDefaultValue)]            
        public SpecificRedundancyLevel RedundancyLevel
        {   get { return (SpecificRedundancyLevel?) Memento.Int01 ?? redundancyLevelDefaultValue; }
            set { Set(Memento.Int01, (int) value, (newValue) => { Memento.Int01= newValue; }); }   }
        
        //  Security Level
        private const SpecificSecurityLevel securityLevelDefaultValue= SpecificSecurityLevel.Level1;
        /// <summary>
        /// Security level uses Int02, apart from redundancy, and the lambda here writes only Int02.
        /// </summary>
        [Option(Title="Security Level", DefaultValue=securityLevelDefaultValue)]            
        public SpecificSecurityLevel SecurityLevel
        {   get { return (SpecificSecurityLevel?) Memento.Int02 ?? securityLevelDefaultValue; }
            set { Set(Memento.Int02, (int) value, (newValue) => { Memento.Int02= newValue; }); }   }
        
        //  Intercharacter Gap Size
        private const IntercharacterGapSize intercharacterGapSizeDefaultValue= Lanrabex.DeviceSupport.Sdks.Bluebird.IntercharacterGapSize.Six;
        /// <summary>
        /// The default constant names the enum through its full namespace because the class also
        /// has a property called IntercharacterGapSize; the fallback is Six while Int03 is null.
        /// </summary>
        [Option(Title="Intercharacter Gap Size", DefaultValue=intercharacterGapSizeDefaultValue)]            
        public IntercharacterGapSize IntercharacterGapSize
        {   get { return (IntercharacterGapSize?) Memento.Int03 ?? intercharacterGapSizeDefaultValue; }
            set { Set(Memento.Int03, (int) value, (newValue) => { Memento.Int03= newValue; }); }   }     
        
        //  -----  IBarcodeDecoder  -----               

        #region Interface implementation for IBarcodeDecoder.

        bool IBarcodeDecoder.Enabled                
        {   
            // These explicit members forward to the inherited ones, so interface and class callers
            // see the same values.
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
