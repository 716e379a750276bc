/*
 * Adds a bindable Document property to RichTextBox, whose own Document property cannot be the
 * target of a data binding. Each new value set on the dependency property, for example from a
 * binding, is copied into the base control by the change callback.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace HlasovaniSVJ
{
    public class BindableRichTextBox : RichTextBox
    {
        // using a DependencyProperty as the backing store for Document.  
        public static readonly DependencyProperty DocumentProperty =
            DependencyProperty.Register( 
                "Document", 
                typeof(FlowDocument), 
                typeof(BindableRichTextBox), 
                new PropertyMetadata(OnDocumentChanged)); 

        public new FlowDocument Document 
        { 
            get { return (FlowDocument)GetValue(DocumentProperty); } 
            set { SetValue(DocumentProperty, value); } 
        } 

        /// <summary>
        /// The cast to RichTextBox makes this set the base Document and not the hiding property, so
        /// the callback does not call itself again.
        /// </summary>
        public static void OnDocumentChanged( 
            DependencyObject obj,  
            DependencyPropertyChangedEventArgs args) 
         { 
             ((RichTextBox)obj).Document = (FlowDocument)args.NewValue; 
         }  
    }
}
