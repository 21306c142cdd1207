namespace Ixvotix.Design.SignalLab
{
    /// <summary>
    /// Designer named by the components' Designer attribute.
    /// </summary>
    public class LocalComponentDesigner : System.ComponentModel.Design.ComponentDesigner
    {
    }

    /// <summary>
    /// Property editor named by the settings' Editor attribute.
    /// </summary>
    public class LocalPropertyEditor : System.Drawing.Design.UITypeEditor
    {
    }
}
