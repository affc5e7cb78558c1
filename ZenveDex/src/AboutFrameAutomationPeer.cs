/*
 * Exposes an AboutFrame to UI Automation clients as a custom control whose class name is the
 * owner's runtime type name in upper case.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace ZenveDex
{
    [SuppressMessage("Microsoft.Globalization", "CA1304:SpecifyCultureInfo",
     MessageId = "System.String.ToUpper",
     Justification = "silly ToUpper.  We just need to do the proper tail ending on a method name")]
    [SuppressMessage("Microsoft.Globalization", "CA1308:NormalizeStringsToUppercase",
     Justification = "silly ToUpper.  We just need to do the proper tail ending on a method name")]

    public class AboutFrameAutomationPeer : FrameworkElementAutomationPeer
    {
        /// <summary>
        /// Kept so GetClassNameCore can read the runtime type of the element this peer wraps.
        /// </summary>
        private readonly AboutFrame owner;

        public AboutFrameAutomationPeer(AboutFrame owner)
            : base(owner)
        {

            this.owner = owner;
        }

        /// <summary>
        /// Reported to accessibility clients as a custom control.
        /// </summary>
        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return AutomationControlType.Custom;
        }

        protected override string GetClassNameCore()
        {
            // Uses the runtime type, so a subclass of AboutFrame reports its own name; for example
            // AboutFrame itself becomes ABOUTFRAME.
            return this.owner.GetType().Name.ToUpper();

        }
    }
}
