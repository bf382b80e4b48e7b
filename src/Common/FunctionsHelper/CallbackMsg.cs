/*
 * Carries a Models payload to callback subscribers, addressed either by channel and selector or by
 * subscriber id; each constructor fills one of the two forms, and a null Channel marks the
 * subscriber-id form.
 */
using Common.Enum;
using Common.Model;
using System;

namespace Common.FunctionsHelper
{
    [Serializable]
    public class CallbackMsg : Common.Model.Models
    {
        public Models Model { get; set; }
        public ChannelsComunication? Channel { get; set; }

        public string SubcriberId { get; set; }

        public string Selector { get; set; }

        public CallbackMsg(Common.Model.Models model, ChannelsComunication channel, string selector)
        {
            this.Model = model;
            Channel = channel;
            Selector = selector;
        }

        public CallbackMsg(Common.Model.Models model, string subcriberId)
        {
            this.Model = model;
            Channel = null;
            this.SubcriberId = subcriberId;
        }


    }
}
