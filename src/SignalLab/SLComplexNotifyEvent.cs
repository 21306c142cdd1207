/*
 * Carries a Calculate result as three read-only values and routes the native "OnCalculate"
 * callback to the managed handler chain. GoertzOne hands the dispatcher its whole chain on each
 * add and remove, so mCallBack follows the current chain, while the base class manages the native
 * hook itself.
 */
using System;
namespace Ixvotix.SignalLab
{
    /// <summary>
    /// Immutable after construction: the three values are set once and exposed without setters.
    /// </summary>
    public class ComplexNotifyEventArgs : EventArgs
    {
        private double _m_RealValue;
        private double _m_ImaginaryValue;
        private double _m_SpectrumValue;

        public double RealValue
        {
            get
            {
                return _m_RealValue;
            }
        }

        public double ImaginaryValue
        {
            get
            {
                return _m_ImaginaryValue;
            }
        }

        public double SpectrumValue
        {
            get
            {
                return _m_SpectrumValue;
            }
        }

        public ComplexNotifyEventArgs(double _a_RealValue, double _a_ImaginaryValue, double _a_SpectrumValue)
        {
            _m_RealValue = _a_RealValue;
            _m_ImaginaryValue = _a_ImaginaryValue;
            _m_SpectrumValue = _a_SpectrumValue;
        }
    }
}

namespace Ixvotix.SignalLab.Native.SLGoertzOne
{
    public class _ComplexNotifyEvent_ : _ComplexNotifyEventBase_
    {
        protected Ixvotix.SignalLab.ComplexNotifyEvent mCallBack;

        public _ComplexNotifyEvent_(object aOwner) : base(aOwner)
        {
        }

        /// <summary>
        /// Native callback entry: P2, P3 and P4 become the real, imaginary and spectrum values, and
        /// the stored chain is invoked with the owning component as sender.
        /// </summary>
        public override void Delegate(int P1, double P2, double P3, double P4)
        {
            Ixvotix.SignalLab.ComplexNotifyEventArgs aArgs = new Ixvotix.SignalLab.ComplexNotifyEventArgs(P2, P3, P4);
            mCallBack(mOwner, aArgs);
        }

        /// <summary>
        /// Replaces the stored callback rather than adding to it, so callers pass the full combined
        /// chain, then registers the native hook.
        /// </summary>
        public void AddReff(int aHandle, string aEventName, Ixvotix.SignalLab.ComplexNotifyEvent aDelegate)
        {
            mCallBack = aDelegate;
            base.AddReffInt(aHandle, aEventName);
        }

        /// <summary>
        /// The native hook is cleared only once no handlers remain; while any are left, mCallBack
        /// becomes the chain that is left.
        /// </summary>
        public void RemoveReff(int aHandle, string aEventName, Ixvotix.SignalLab.ComplexNotifyEvent aDelegate)
        {
            mCallBack = aDelegate;
            if (aDelegate == null)
                base.ClearReff(aHandle, aEventName);
        }

        /// <summary>
        /// Re-establishes the hook for the given handle: when a chain exists, the hook is cleared
        /// and registered again.
        /// </summary>
        public void CheckReff(int aHandle, string aEventName, Ixvotix.SignalLab.ComplexNotifyEvent aDelegate)
        {
            if ((aDelegate != null) && (aDelegate.GetInvocationList().Length != 0))
            {
                base.ClearReff(aHandle, aEventName);
                AddReff(aHandle, aEventName, aDelegate);
            }
        }
    }
}
