namespace Ixvotix.SignalLab
{
	/// <summary>
	/// The waveform SignalGen produces.
	/// </summary>
	public enum SignalType
	{
		DC,
		Tone,
		Triangle,
		ChainSaw,
		Square,
		Jaehne
	}

	/// <summary>
	/// What Player does at the end of the file.
	/// </summary>
	public enum PlayerMode
	{
		/// <summary>Stops sending.</summary>
		Stop,
		/// <summary>Starts again from the beginning of the file.</summary>
		Repeat,
		/// <summary>Sends zeros.</summary>
		Zero
	}

	/// <summary>
	/// The feed of CombFilter.
	/// </summary>
	public enum CombFeed
	{
		/// <summary>y[n] = x[n] + Coefficient * x[n - Delay].</summary>
		Forwards,
		/// <summary>y[n] = x[n] + Coefficient * y[n - Delay].</summary>
		Backwards
	}

	/// <summary>
	/// Window functions of the filters, Fourier and Dft.
	/// </summary>
	public enum WindowType
	{
		Rectangular,
		Hamming,
		Hann,
		Blackman,
		Gaussian,
		WindowKaiser
	}

	/// <summary>
	/// Window functions of FourierBase and ApplyWindow; NoWindow leaves the signal as it is.
	/// </summary>
	public enum ExtendedWindowType
	{
		NoWindow,
		Hamming,
		Hann,
		Blackman,
		Gaussian,
		Kaiser
	}

	/// <summary>
	/// Scaling of the FFT (Fourier) and of its inverse (InverseFourier, InverseComplexFourier).
	/// </summary>
	public enum FourierNormalization
	{
		/// <summary>No scaling.</summary>
		fwNone,
		/// <summary>Scaled by 1 / sqrt(N).</summary>
		fwSqrtN,
		/// <summary>Scaled by 1 / N.</summary>
		fwN
	}

	/// <summary>
	/// The operation ApplyRealConst applies with its Value.
	/// </summary>
	public enum RealApplyOperation
	{
		Add,
		Subtract,
		Multiply,
		Divide
	}

	/// <summary>
	/// The operation ApplyIntConst applies with its Value.
	/// </summary>
	public enum IntApplyOperation
	{
		Add,
		Subtract,
		Multiply,
		Divide
	}

	/// <summary>
	/// The operation ApplyComplexConst applies with its Value.
	/// </summary>
	public enum ComplexApplyOperation
	{
		Add,
		Subtract,
		Multiply,
		Divide
	}

	/// <summary>
	/// The decibel scale of RealTodB.
	/// </summary>
	public enum LdBMode
	{
		/// <summary>dB of amplitude: 20 log10|x|.</summary>
		Db,
		/// <summary>dB of power: 10 log10|x|.</summary>
		PowerDb
	}

	/// <summary>
	/// Thread buffer synchronization (RMSMeter). Kept as a setting only: events run synchronously
	/// on the thread that pushed the data.
	/// </summary>
	public enum SynchronizeType
	{
		None = 0,
		Synchronized = 1
	}
}
