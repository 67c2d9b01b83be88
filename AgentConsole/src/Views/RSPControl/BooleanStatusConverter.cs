/*
 * Turns an upload request status into a bool for WPF bindings. Any status other than
 * WaitingForApproval or Rejected gives true, and those two give false. Only one-way binding works,
 * because converting back throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using BELTARIA.Agent.Console.RSPAgentServiceClient;

namespace BELTARIA.Agent.Console.Views.RSPControl
{
    public class BooleanStatusConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only bool and nullable bool targets are accepted. The value itself must be a boxed
            // CurUploadRequestStatus, or the casts below throw.
            if (targetType != typeof(Boolean) &&
                targetType != typeof(Boolean?))
            {
                throw new InvalidOperationException("The target must be a boolean");
            }
            return (CurUploadRequestStatus)value != CurUploadRequestStatus.WaitingForApproval &&
                    (CurUploadRequestStatus)value != CurUploadRequestStatus.Rejected;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
