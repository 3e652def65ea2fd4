using System;
using System.Collections.Generic;
using IPETRONIK.IPEmotion.Acquisition.MalApi;
using IPETRONIK.Shared.Types;
using PLIN.Configuration.Properties;

namespace PLIN
{
    /// <summary>
    /// IMalNodeExtension
    /// Is the implementation of the PlinMessage node of CAN-DB.
    /// </summary>
    public class PLINlMessageCanDb : IMalNodeExtension
    {
        /// <summary>
        /// IMalNodeExtension member variable.
        /// </summary>
        private IMalNode malNode;

        #region IMalNodeExtension implementation

        /// <summary>
        /// IMalNodeExtension
        /// </summary>
        public void InitAfterUserCreate()
        {
            // Not required, stays empty
        }

        /// <summary>
        /// IMalNodeExtension
        /// </summary>
        public void InitAfterLoad()
        {
            // Not required, stays empty
        }

        /// <summary>
        /// IMalNodeExtension
        /// </summary>
        public void CleanupBeforeUserDelete()
        {
            // Not required, stays empty
        }

        /// <summary>
        /// IMalNodeExtension
        /// Get/set this module's MAL node.
        /// </summary>
        public IMalNode MalNode
        {
            // Returns the node assigned by the host; every validator below except the offset ones
            // dereferences it.
            get { return this.malNode; }
            // Stores the reference without a null check.
            set { this.malNode = value; }
        }

        #endregion

        #region Setter

        /// <summary>
        /// Returns an error message, or an empty string when the value is accepted. Value 1 is
        /// checked as AUTOSAR2 and 2 as AUTOSAR5; any other value is accepted unchecked.
        /// Convert.ToInt16 throws for values it cannot convert or that fall outside the short
        /// range.
        /// </summary>
        public string TransmissionModeValidation(object newValue)
        {
            // check parameter settings for AUTOSAR2
            if (Convert.ToInt16(newValue) == 1)
            {
                List<IMalChannel> childChannels = malNode.GetChannelList();
                int dataLength = 0;
                bool invalidDataSize = false;
                // check bit length of each subelement and calculate total length;
                foreach (IMalChannel child in childChannels)
                {
                    // Every child must have DataSize 1; four children of size 1 give dataLength 4
                    // and pass.
                    if ((dataLength == 0 && child.DataSize != 1) || (dataLength != 0 && child.DataSize != 1))
                        invalidDataSize = true;
                    dataLength += child.DataSize;
                }

                // The total and the per-child sizes must both match. A message with no children
                // totals 0 and is rejected.
                if (dataLength != 4 || invalidDataSize)
                {
                    return Resources.TRANSMISSION_MODE_AUTOSAR2;
                }
            }
            // check parameter settings for AUTOSAR5
            else if (Convert.ToInt16(newValue) == 2)
            {
                List<IMalChannel> childChannels = malNode.GetChannelList();
                int dataLength = 0;
                bool invalidDataSize = false;
                // check bit length of each subelement and calculate total length;
                foreach (IMalChannel child in childChannels)
                {
                    // The first child must be 2 and every later child 1. So 2+1+1+1 = 5 passes,
                    // while 1+1+1+1+1 = 5 fails the size rule.
                    if ((dataLength == 0 && child.DataSize != 2) || (dataLength != 0 && child.DataSize != 1))
                        invalidDataSize = true;
                    dataLength += child.DataSize;
                }

                // An empty channel list totals 0 and is rejected.
                if (dataLength != 5 || invalidDataSize)
                {
                    return Resources.TRANSMISSION_MODE_AUTOSAR5;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Checks the ID against the transmissionMode already stored on the node, not against a
        /// mode being changed at the same time. Modes other than 1 and 2 accept any ID.
        /// </summary>
        public string DataIdValidation(object newValue)
        {
            // check parameter settings for AUTOSAR2
            if (Convert.ToInt16(malNode.GetParameter("transmissionMode")).Equals((short)1))
            {
                // calculate 8-Byte Datafield
                var dataField = Convert.ToUInt64(newValue).ToString("X16");
                
                // check DataId length
                if (dataField.Length != 16)
                {
                    return Resources.AUTOSAR2_DATAID;
                }
            }
            // check parameter settings for AUTOSAR5
            else if (Convert.ToInt16(malNode.GetParameter("transmissionMode")).Equals((short)2))
            {
                // AUTOSAR5 IDs must fit in 16 bits: 65535 passes and 65536 is rejected. A negative
                // value makes Convert.ToUInt64 throw OverflowException.
                if (Convert.ToUInt64(newValue) > 65535)
                {
                    return Resources.AUTOSAR5_DATAID;
                }
            }
            return string.Empty;
        }

        public string DataByteLengthValidation(object newValue)
        {
            // newValue must be a boxed byte; any other boxed type, such as int, makes this
            // unboxing cast throw InvalidCastException.
            var dataByteLength = (byte) newValue;
            // The accepted range is 2 to 8 inclusive, for example 1 and 9 are rejected.
            if (dataByteLength < 2 || dataByteLength > 8)
                return Resources.BYTE_LENGTH_RANGE;
            return string.Empty;
        }

        public void DataByteLengthNotify(object newValue)
        {
            // Not required, stays empty
        }

        /// <summary>
        /// Any CRC offset is accepted.
        /// </summary>
        public string CrcOffsetValidation(object newValue)
        {
            // Not required, always valid
            return string.Empty;
        }

        public void CrcOffsetNotify(object newValue)
        {
            // Not required, stays empty
        }

        /// <summary>
        /// Any counter offset is accepted.
        /// </summary>
        public string CounterOffsetValidation(object newValue)
        {
            // Not required, always valid
            return string.Empty;
        }

        public void CounterOffsetNotify(object newValue)
        {
            // Not required, stays empty
        }
        #endregion
    }
}
