namespace Ixvotix.SignalLab.Native
{
    /// <summary>
    /// FIR filter with the coefficients in Taps: y[n] = sum over i of Taps[i] x[n - i]. With no
    /// taps it sends zeros.
    /// </summary>
    public class TSLFir : TSLTapsFilter
    {
        double[] fTaps = new double[ 0 ];

        public TSLReals Taps { get; } = new TSLReals();

        public TSLFir()
        {
            Taps.OnChange = () => fTaps = Taps.Values.ToArray();
        }

        protected override double[] GetTaps( double ASampleRate )
        {
            return fTaps;
        }

        public override void Destroy()
        {
            Taps.Destroy();
            base.Destroy();
        }

        public static void _LoadVCLLibrary_()
        {
            RegisterClass<TSLFir>( "TSLFir" );
        }
    }
}
