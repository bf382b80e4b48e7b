/*
 * Holds one message for the pipe: who sent it, its type and subtype, the Models it carries, and
 * the local and UTC times it was built. Both public constructors chain to the private one, so
 * every instance gets both timestamps when it is created. The CheckTypes overloads let a receiver
 * test the type and subtype against one or several candidates. TryGetModel and TryGetModels pass
 * the lookup of a payload by type to the extension methods on the Models array.
 */
using Common.Enum;
using Common.Helper.Extention;
using Common.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.FunctionsHelper
{
    public class MsgModels
    {
        public DateTime TimestampUTC { get; private set; }
        public DateTime Timestamp { get; private set; }
        public MsgType MsgType { get; private set; }
        public MsgSubType MsgSubType { get; private set; }
        public IServerFunction Sender { get; private set; }
        public Models[] Models { get; private set; }

        private MsgModels()
        {
            this.TimestampUTC = DateTime.UtcNow;
            this.Timestamp = DateTime.Now;
        }
        public MsgModels(IServerFunction sender, MsgType msgType, MsgSubType msgSubType, Models content, params Models[] contents)
            : this()
        {
            this.Sender = sender;
            this.MsgType = msgType;
            this.MsgSubType = msgSubType;
            
            // Puts the single content first and the params after it: content A with contents [B,
            // C] gives Models [A, B, C].
            List<Models> models = new List<Models>(contents);
            models.Insert(0, content);

            this.Models = models.ToArray();
        }

        public MsgModels(IServerFunction sender, MsgType msgType, MsgSubType msgSubType, params Models[] models)
            : this()
        {
            this.Sender = sender;
            this.MsgType = msgType;
            this.MsgSubType = msgSubType;
            // Keeps the passed array reference, so a caller that passes an array explicitly shares
            // it with this message.
            this.Models = models;
        }

        public bool CheckTypes(MsgSubType msgSubType) => MsgSubType == msgSubType;
        /// <summary>
        /// With CheckMode.All the result is true only if every listed subtype equals MsgSubType, so
        /// two different values always give false; any other mode returns true at the first match.
        /// An empty list gives true for All and false otherwise.
        /// </summary>
        public bool CheckTypes(CheckMode checkMode, params MsgSubType[] msgSubType)
        {
            foreach (var mt in msgSubType)
            {
                if (checkMode == CheckMode.All)
                {
                    if (!CheckTypes(mt))
                        return false;
                }
                else
                {
                    if (CheckTypes(mt))
                        return true;
                }
            }

            return checkMode == CheckMode.All;

        }
        public bool CheckTypes(params MsgSubType[] msgSubType) => CheckTypes(CheckMode.OneOfThem, msgSubType);

        public bool CheckTypes(MsgType msgType, MsgSubType msgSubType) => MsgType == msgType && MsgSubType == msgSubType;
        public bool CheckTypes(CheckMode checkMode, MsgType msgType, params MsgSubType[] msgSubType)
        {
            foreach (var mt in msgSubType)
            {
                if (checkMode == CheckMode.All)
                {
                    if (!CheckTypes(msgType, mt))
                        return false;
                }
                else
                {
                    if (CheckTypes(msgType, mt))
                        return true;
                }
            }

            return checkMode == CheckMode.All;
        }

        public bool CheckTypes(MsgType msgType) => MsgType == msgType;

        /// <summary>
        /// A null or empty subtype list falls back to comparing the type alone; otherwise the type
        /// must match and so must one of the subtypes.
        /// </summary>
        public bool CheckTypes(MsgType msgType, params MsgSubType[] msgSubType)
        {
            if (msgSubType != null && msgSubType.Length > 0)
                return CheckTypes(CheckMode.OneOfThem, msgType, msgSubType);
            return CheckTypes(msgType);
        }


        public bool TryGetModel<T>(out T model,bool isExact = false) where T : Models => Models.TryGetModel(out model,isExact);
        public bool TryGetModels<T>(out T[] model,bool isExact=false) where T : Models => Models.TryGetModels(out model,isExact);
    }

}
