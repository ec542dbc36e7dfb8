/*
 * Hides the tab headers of a standard tab control at run time by answering the native
 * rectangle-adjust message itself, so pages fill the whole control; in the designer the message
 * goes to the base control, so tabs stay visible for editing.
 */
using System;
using System.Windows.Forms;

namespace VELVEVEL;

/// <summary>
/// TabControl sin cabecera visible. Intercepta el mensaje nativo TCM_ADJUSTRECT
/// para que el control herede como su área útil también el área de la cabecera
/// que Windows normalmente reserva al inicio. El efecto práctico: las pestañas
/// desaparecen y sólo se ve el contenido de la página activa.
/// </summary>
public class TabControlSinPestanas : TabControl
{
    private const int TCM_ADJUSTRECT = 0x1328;

    protected override void WndProc(ref Message m)
    {
        if (m.Msg == TCM_ADJUSTRECT && !DesignMode)
        {
            // Marca el mensaje como procesado y deja que el área cliente
            // ocupe todo el control: no hay espacio visual para la cabecera.
            m.Result = (IntPtr)1;
            return;
        }

        base.WndProc(ref m);
    }
}
