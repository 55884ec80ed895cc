/*
 * Defines the delegate signatures for callbacks that hand a single item (a parameter, password,
 * date-time, button, group or text item) to their subscribers.
 */
using System.Windows.Forms;
using System.Data.SqlClient;

namespace Meter
{
	public delegate void LineButtonClicked(parameter parameter2);
	public delegate void LineButtonClicked1(itemSetPsw parameter2);
    public delegate void LineButtonClicked2(itemDatetime parameter2);
    public delegate void LineButtonClicked3(itemButton parameter2);
    public delegate void LineButtonClicked5(itemGroup parameter2);
    public delegate void LineButtonClicked7(itemText parameter2);
    public delegate void LineSensorClicked(itemButton parameter2);
    
}
