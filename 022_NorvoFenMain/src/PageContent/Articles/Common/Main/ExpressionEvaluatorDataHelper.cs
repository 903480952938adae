/*
 * Answers geometry queries for an expression evaluator. Each lowercase method returns a position
 * or size as a double, either for the owner control when no field name is given or for the control
 * created for a named field. Field lookups go through the creation information list. The vertical
 * control spacing comes from DPI-scaled basic dimensions that are computed once, when the helper
 * is built.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.Main.PageContent.Articles.Common.Creation;
using NorvoFen.Main.PageContent.Articles.Common.Layouting;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.Articles.Common.Main
{
    // Hilfsklasse, welche die für die Auswertung notwendigen Daten bereitstellt
    // und damit die Umsetzung von ExpressionDynamicEvaluator ermöglicht.
    internal sealed class ExpressionEvaluatorDataHelper
    {
        private readonly Control _owner;
        private readonly List<FieldCreationInformation> _creationInformations;
        private readonly BasicDimensions _basicDimensions;

        public ExpressionEvaluatorDataHelper(
            Control owner,
            List<FieldCreationInformation> creationInformations)
        {
            _owner = owner;
            _creationInformations = creationInformations;
            // Scaled for the owner's DPI once, here; oneLineDistance returns this cached value for
            // the helper's whole lifetime.
            _basicDimensions = BasicDimensionsAccessor.ScaleForDpi(_owner);
        }

        public double width()
        {
            return width(null);
        }

        public double width(string fieldName)
        {
            // Null and empty names both mean the owner: width() on an owner with a client area of
            // 600 by 400 returns 600.
            if (string.IsNullOrEmpty(fieldName))
            {
                return _owner.ClientSize.Width;
            }

            // An unknown field name or a missing control yields 0 rather than failing.
            Control ci = getCi(fieldName);
            return ci?.Width ?? 0;
        }

        public double height()
        {
            return height(null);
        }

        public double height(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName))
            {
                return _owner.ClientSize.Height;
            }

            Control ci = getCi(fieldName);
            return ci?.Height ?? 0;
        }

        public double x()
        {
            return x(null);
        }

        public double x(string fieldName)
        {
            // The owner is treated as the origin, so its x, left, y and top are always 0. With a
            // field name, x and left return the same Left value, as do y and top.
            if (string.IsNullOrEmpty(fieldName))
            {
                return 0;
            }

            Control ci = getCi(fieldName);
            return ci?.Left ?? 0;
        }

        public double y()
        {
            return y(null);
        }

        public double y(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName))
            {
                return 0;
            }

            Control ci = getCi(fieldName);
            return ci?.Top ?? 0;
        }

        public double left()
        {
            return left(null);
        }

        public double left(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName))
            {
                return 0;
            }

            Control ci = getCi(fieldName);
            return ci?.Left ?? 0;
        }

        public double top()
        {
            return top(null);
        }

        public double top(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName))
            {
                return 0;
            }

            Control ci = getCi(fieldName);
            return ci?.Top ?? 0;
        }

        public double right()
        {
            return right(null);
        }

        public double right(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName))
            {
                // Without a field, the owner's right edge equals its client width because its left
                // is taken as 0. For a field at Left 20 with Width 100, the result is 120.
                return _owner.ClientSize.Width;
            }

            Control ci = getCi(fieldName);
            return ci?.Right ?? 0;
        }

        public double bottom()
        {
            return bottom(null);
        }

        public double bottom(string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName))
            {
                return _owner.ClientSize.Height;
            }

            Control ci = getCi(fieldName);
            return ci?.Bottom ?? 0;
        }

        // muss bereits hochskaliert sein
        public double oneLineDistance => _basicDimensions.ControlToControlDistanceY;

        /// <summary>
        /// Picks the first creation entry whose definition name matches via EqualsNoCase, so
        /// duplicate names resolve to the earliest entry; entries without a definition are skipped.
        /// The returned control's coordinates are relative to its own parent.
        /// </summary>
        private Control getCi(string fieldName)
        {
            FieldCreationInformation ci = _creationInformations?.FirstOrDefault(info =>
            {
                return info.FieldDefinition?.Name.EqualsNoCase(fieldName) == true;
            });

            if (ci == null)
            {
                return null;
            }

            return ci.CreationResult.GetControlForSizeMeasurement();
        }
    }
}
