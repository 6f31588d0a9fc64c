/*
 * Fills an SVG element from the bottom in proportion to a value. FillEffect maps a value between a
 * minimum and a maximum to a percentage snapped to equal steps, and FillGraphic carries one as its
 * default effect. The animator turns that percentage into a bottom-up gradient, painting the lower
 * part in the fill colour and leaving the rest transparent.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;

namespace rIoTShared.DynamicGraphics
{
    [Serializable]
    public class FillEffect
    {
        public double Minimum { get; set; }
        public double Maximum { get; set; }
        public int NumberOfBreaks { get; set; }
        public Color FillColor { get; set; }

        /// <summary>
        /// Values below Minimum give 0 and values above Maximum give 100; in between, the position
        /// is rounded down to a step of 100 / NumberOfBreaks. With a range of 0 to 200 and 4 breaks
        /// the step is 25, so 130 is 65 per cent and snaps to 50.
        /// </summary>
        public double GetFillPercentage(double _value)
        {
            if (_value < Minimum)
            {
                return 0;
            }
            else if (_value > Maximum)
            {
                return 100;
            }

            var range = Maximum - Minimum;
            var percentage = ((_value - Minimum) / range) * 100;
            // This is integer division: NumberOfBreaks must be positive, and 3 breaks give steps
            // of 33.
            var rawBreak = 100 / NumberOfBreaks;
            var result = Math.Floor(percentage / rawBreak) *  rawBreak;
            return result;
        }

        public FillEffect()
        {

        }

        public FillEffect(double _minimum, double _maximum, int _numberOfBreaks, Color _fillColor)
        {
            this.Minimum = _minimum;
            this.Maximum = _maximum;
            this.NumberOfBreaks = _numberOfBreaks;
            this.FillColor = _fillColor;
        }

        public override string ToString()
        {
            return "Minimum: " + this.Minimum.ToString() + ", Maximum" + this.Maximum.ToString() + ", Breaks: " + this.NumberOfBreaks + ", Color: " + this.FillColor.ToString();
        }
    }

    [Serializable]
    public class FillGraphic : DynamicGraphicBase
    {
        [IgnoreDataMember]
        private FillEffect defaultFillEffect
        {
            get { return (FillEffect)this.DefaultEffect; }
        }

        [IgnoreDataMember]
        private FillEffect eventFillEffect
        {
            get { return (FillEffect)this.EventEffect; }
        }
        /// <summary>
        /// The animator reads the fill settings only from DefaultEffect for this type.
        /// </summary>
        public override GraphicType Type { get; } = GraphicType.Fill;

        public FillGraphic()
        {

        }

        public FillGraphic(string _name, object _trigger, FillEffect _defaultFillEffect, FillEffect _eventFillEffect, DeviceCategory _serverDeviceCategory, string _serverDeviceName, string _serverStreamName, string _mappedSvgName)
        {
            this.Name = _name;
            this.Trigger = _trigger;
            this.DefaultEffect = _defaultFillEffect;
            this.EventEffect = _eventFillEffect;
            this.ServerDeviceCategory = _serverDeviceCategory;
            this.ServerDeviceName = _serverDeviceName;
            this.ServerStreamName = _serverStreamName;
            this.MappedSvgElementName = _mappedSvgName;
        }
    }
}
