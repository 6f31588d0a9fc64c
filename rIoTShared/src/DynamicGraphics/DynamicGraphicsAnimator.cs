/*
 * Renders a configured SVG with its elements restyled from device stream values. The constructor
 * parses the SVG bytes once, and every render mutates that same document, so styling from earlier
 * renders carries over until a later value overwrites it. Each render walks the configured
 * graphics, resolves each one's device and stream, queries a value and stores it on the stream. It
 * then routes the element through UpdateSvgElement to the update for the graphic's type and
 * finally draws the document to a bitmap. A graphic whose lookup or query fails stops the render
 * with an error and no bitmap.
 */
using Svg;
using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;

namespace rIoTShared.DynamicGraphics
{
    public partial class DynamicGraphicsAnimator
    {
        /// <summary>
        /// Looked up by GetComponents to find each graphic's device and stream.
        /// </summary>
        private rIoTConfig rIoTConfig;

        /// <summary>
        /// Supplies the SVG bytes and the graphics to animate.
        /// </summary>
        private DynamicGraphicsConfig dynamicGraphicsConfig;

        /// <summary>
        /// Parsed once and reused, so element changes persist between renders; the blink update
        /// relies on this to alternate.
        /// </summary>
        private SvgDocument svgDocument;

        public DynamicGraphicsAnimator(rIoTConfig _rIoTConfig, DynamicGraphicsConfig _dynamicGraphicsConfig)
        {
            // SvgFileBytes must hold a complete SVG; parsing happens here, so a parse error
            // surfaces from the constructor.
            rIoTConfig = _rIoTConfig;
            dynamicGraphicsConfig = _dynamicGraphicsConfig;
            var ms = new MemoryStream(dynamicGraphicsConfig.SvgFileBytes);
            this.svgDocument = SetSvgDocElementAspectRatio(SvgDocument.Open<SvgDocument>(ms));
        }

        /// <summary>
        /// xMidYMid keeps the drawing's proportions and centres it in the target size; nested
        /// images get the same rule.
        /// </summary>
        private SvgDocument SetSvgDocElementAspectRatio(SvgDocument _svgDoc)
        {
            _svgDoc.AspectRatio = new SvgAspectRatio(SvgPreserveAspectRatio.xMidYMid);
            foreach (var image in _svgDoc.Children.FindSvgElementsOf<SvgImage>())
            {
                image.AspectRatio = new SvgAspectRatio(SvgPreserveAspectRatio.xMidYMid);
            }

            return _svgDoc;
        }

        public async Task<DynamicGraphicsRenderResult> UpdateDynamicGraphicsLatest(int _width, int _height)
        {
            var result = new DynamicGraphicsRenderResult();
            // Graphics are applied in the dictionary's enumeration order, which matters only when
            // two share an element: the later one wins.
            foreach (var dg in dynamicGraphicsConfig.DynamicGraphics.Values)
            {
                Device device = null;
                DeviceStream stream = null;
                string error = null;
                // Any unresolved graphic aborts the render, and elements already updated in this
                // pass stay changed in the document.
                if(!dg.GetComponents(this.rIoTConfig, out device, out stream, out error))
                {
                    result.ErrorMessage = error;
                    result.Success = false;
                    return result;
                }

                var streamDataValueResponse = await device.DataQuerySource.GetStreamLatestValue(stream);
                // A query that failed only because the stream has no data is tolerated; the
                // element then keeps whatever styling it already had.
                if(!streamDataValueResponse.Success && !streamDataValueResponse.NoDataExists)
                {
                    result.ErrorMessage = streamDataValueResponse.ErrorMessage;
                    result.Success = false;
                    return result;
                }

                if(streamDataValueResponse.HasData)
                {
                    // UpdateSvgElement reads the value back from the stream, so this must come
                    // first.
                    stream.LastStreamData = streamDataValueResponse.Data;
                    var element = svgDocument.GetElementById(dg.MappedSvgElementName);
                    // An id that is not in the SVG is skipped silently.
                    if(element != null)
                    {
                        element = UpdateSvgElement(dg, stream, element);
                    }
                    stream = null;
                }
            }

            var xml = this.svgDocument.Content;

            // Draws only after every graphic has been applied; Success stays true from the
            // result's constructor.
            result.NewBitmap = this.svgDocument.Draw(_width, _height);
            return result;
        }

        /// <summary>
        /// Same pass as the latest render, except that each value comes from the query source's
        /// historic lookup for _endTime.
        /// </summary>
        public async Task<DynamicGraphicsRenderResult> UpdateDynamicGraphicsHistorical(int _width, int _height, DateTime _endTime)
        {
            var result = new DynamicGraphicsRenderResult();
            foreach (var dg in dynamicGraphicsConfig.DynamicGraphics.Values)
            {
                Device device = null;
                DeviceStream stream = null;
                string error = null;
                if (!dg.GetComponents(this.rIoTConfig, out device, out stream, out error))
                {
                    result.ErrorMessage = error;
                    result.Success = false;
                    return result;
                }

                var streamDataValueResponse = await device.DataQuerySource.GetStreamHistoricValues(stream, _endTime);
                if (!streamDataValueResponse.Success && !streamDataValueResponse.NoDataExists)
                {
                    result.ErrorMessage = streamDataValueResponse.ErrorMessage;
                    result.Success = false;
                    return result;
                }

                if (streamDataValueResponse.HasData)
                {
                    stream.LastStreamData = streamDataValueResponse.Data;
                    var element = svgDocument.GetElementById(dg.MappedSvgElementName);
                    if (element != null)
                    {
                        element = UpdateSvgElement(dg, stream, element);
                    }
                    stream = null;
                }
            }

            var xml = this.svgDocument.Content;
            result.NewBitmap = this.svgDocument.Draw(_width, _height);
            return result;
        }

        private SvgElement UpdateSvgElement(DynamicGraphicBase _dynamicGraphic, DeviceStream _stream, SvgElement _svgElementToUpdate)
        {
            switch(_dynamicGraphic.Type)
            {
                case GraphicType.Blink:
                    _svgElementToUpdate = UpdateBlinkGraphic(_dynamicGraphic, _stream.LastStreamData.Value, _svgElementToUpdate);
                    break;
                case GraphicType.Color:
                    _svgElementToUpdate = UpdateColorGraphic(_dynamicGraphic, _stream.LastStreamData.Value, _svgElementToUpdate);
                    break;
                case GraphicType.ColorRange:
                    _svgElementToUpdate = UpdateColorRangeGraphic(_dynamicGraphic, Convert.ToDouble(_stream.LastStreamData.Value), _svgElementToUpdate);
                    break;
                case GraphicType.Fill:
                    _svgElementToUpdate = UpdateFillGraphic(_dynamicGraphic, Convert.ToDouble(_stream.LastStreamData.Value), _svgElementToUpdate);
                    break;
                case GraphicType.Text:
                    _svgElementToUpdate = UpdateTextGraphic(_stream.LastStreamData.Value.ToString(), _svgElementToUpdate);
                    break;
                case GraphicType.Visibility:
                    _svgElementToUpdate = UpdateVisibilityGraphic(_dynamicGraphic, _stream.LastStreamData.Value.ToString(), _svgElementToUpdate);
                    break;
            }

            return _svgElementToUpdate;
        }

        /// <summary>
        /// The event colour is used only when the value matches the trigger and the fill is not
        /// already the event colour. While the trigger keeps matching, successive renders therefore
        /// alternate between the two colours, which makes the blink. The current fill must be a
        /// plain colour.
        /// </summary>
        private SvgElement UpdateBlinkGraphic(DynamicGraphicBase _dynamicGraphic, object _value, SvgElement _svgElementToUpdate)
        {
            var defaultColor = new SvgColourServer(DynamicGraphicBase.EffectColor(_dynamicGraphic.DefaultEffect));
            var eventColor = new SvgColourServer(DynamicGraphicBase.EffectColor(_dynamicGraphic.EventEffect));
            // Values and triggers are compared as text, so a bool value ("True") does not match a
            // trigger stored as "true".
            if((_svgElementToUpdate.Fill as SvgColourServer).Colour == eventColor.Colour || _value.ToString() != _dynamicGraphic.Trigger.ToString())
            {
                // Any non-match also resets the fill, so the blink stops on the default colour.
                _svgElementToUpdate.Fill = defaultColor;
            }
            else
            {
                _svgElementToUpdate.Fill = eventColor; 
            }
            return _svgElementToUpdate;
        }

        private SvgElement UpdateColorGraphic(DynamicGraphicBase _dynamicGraphic, object _value, SvgElement _svgElementToUpdate)
        {
            var defaultColor = new SvgColourServer(DynamicGraphicBase.EffectColor(_dynamicGraphic.DefaultEffect));
            var eventColor = new SvgColourServer(DynamicGraphicBase.EffectColor(_dynamicGraphic.EventEffect));
            // Unlike blink, a lasting match keeps the event colour on every render.
            if (_value.ToString() != _dynamicGraphic.Trigger.ToString())
            {
                _svgElementToUpdate.Fill = defaultColor;
            }
            else
            {
                _svgElementToUpdate.Fill = eventColor;
            }

            return _svgElementToUpdate;
        }

        private SvgElement UpdateColorRangeGraphic(DynamicGraphicBase _dynamicGraphic, double _value, SvgElement _svgElementToUpdate)
        {
            // The default colour and trigger play no part; the range alone picks the fill.
            _svgElementToUpdate.Fill = new SvgColourServer(((ColorRangeEffect)_dynamicGraphic.EventEffect).GetColor(_value));
            return _svgElementToUpdate;
        }

        private SvgElement UpdateFillGraphic(DynamicGraphicBase _dynamicGraphic, double _value, SvgElement _svgElementToUpdate)
        {
            //expecting a value of a double to use in fill calculation
            var fillPercentage = (float)((FillEffect)_dynamicGraphic.DefaultEffect).GetFillPercentage(_value);
            // Only the default effect is used; the event effect and trigger play no part in a
            // fill.
            var fillColor = ((FillEffect)_dynamicGraphic.DefaultEffect).FillColor;
            var linearGradient = new SvgLinearGradientServer();
            linearGradient.ID = _svgElementToUpdate.ID + "_lineargradient";
            // x1 = x2 = 0 with y1 = 1 and y2 = 0 makes the gradient run from bottom to top, so the
            // offsets measure height from the bottom.
            linearGradient.X1 = new SvgUnit(0);
            linearGradient.X2 = new SvgUnit(0);
            linearGradient.Y1 = new SvgUnit(1);
            linearGradient.Y2 = new SvgUnit(0);

            // The colour band runs fully opaque from offset 0 up to the fill percentage.
            var fillGradientStop0 = new SvgGradientStop(new SvgUnit(SvgUnitType.Percentage,0), fillColor)
            {
                StopColor = new SvgColourServer(fillColor),
                StopOpacity = 1.0f
            };

            var fillGradientStop1 = new SvgGradientStop(new SvgUnit(SvgUnitType.Percentage, fillPercentage), fillColor)
            {
                StopColor = new SvgColourServer(fillColor),
                StopOpacity = 1.0f
            };
            linearGradient.Children.Add(fillGradientStop0);
            linearGradient.Children.Add(fillGradientStop1);

            // Starting the transparent part at the offset where the colour ends gives a hard edge
            // instead of a fade: at 40, the bottom 40 per cent is filled and the rest is clear.
            var transparentGradientStop0 = new SvgGradientStop(new SvgUnit(SvgUnitType.Percentage, fillPercentage), Color.Transparent)
            {
                StopOpacity = 0.0f
            };

            var transparentGradientStop1 = new SvgGradientStop(new SvgUnit(SvgUnitType.Percentage, 100), Color.Transparent)
            {
                StopOpacity = 0.0f
            };
            linearGradient.Children.Add(transparentGradientStop0);
            linearGradient.Children.Add(transparentGradientStop1);

            _svgElementToUpdate.Fill = linearGradient;
            return _svgElementToUpdate;
        }
        

        private SvgElement UpdateTextGraphic(string _value, SvgElement _svgElementToUpdate)
        {
            // A text element shows the value; any other element gets it as its only text content.
            var textElement = _svgElementToUpdate as SvgTextBase;
            if (textElement != null)
            {
                textElement.Text = _value;
            }
            else
            {
                _svgElementToUpdate.Content = _value;
            }

            return _svgElementToUpdate;
        }

        private SvgElement UpdateVisibilityGraphic(DynamicGraphicBase _dynamicGraphic, object _value, SvgElement _svgElementToUpdate)
        {
            // Enum.ToObject needs the effect to be the enum or an integral number; stored text
            // would throw.
            var defaultVisibility = (Visibility)Enum.ToObject(typeof(Visibility), _dynamicGraphic.DefaultEffect);
            var eventVisibility = (Visibility)Enum.ToObject(typeof(Visibility), _dynamicGraphic.EventEffect);
            if(_value.ToString() != _dynamicGraphic.Trigger.ToString())
            {
                // Here only Visible shows the element, while below only Hidden hides it, so any
                // other value hides by default but shows on a match.
                _svgElementToUpdate.Opacity = defaultVisibility == Visibility.Visible ? 1 : 0;
            }
            else
            {
                _svgElementToUpdate.Opacity = eventVisibility == Visibility.Hidden ? 0 : 1;
            }

            return _svgElementToUpdate;
        }
    }

    /// <summary>
    /// Success starts true with an empty message, so only the early returns above mark a failure; a
    /// successful render carries the drawn bitmap and a failed one carries none.
    /// </summary>
    public class DynamicGraphicsRenderResult
    {
        public bool Success { get; set; }

        public Bitmap NewBitmap { get; set; }

        public string ErrorMessage { get; set; }

        public bool HasBitmap
        {
            get { return this.NewBitmap != null; }
        }

        public DynamicGraphicsRenderResult()
        {
            Success = true;
            this.NewBitmap = null;
            ErrorMessage = string.Empty;
        }
    }
}
