using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Panel;

/// <summary>
/// ViewModel for CtrlSMSTemplate
/// </summary>
[System.Serializable]
[DataContract]
public class CtrlSMSTemplateViewModel : ViewModelBase
{
    private string m_selectedTemplateName;

    /// <summary>
    /// Initializes a new instance of the class
    /// </summary>
    public CtrlSMSTemplateViewModel(IList<MessageTemplate> messageTemplates)
    {
        MessageTemplates = messageTemplates;
        // The empty entry at index 0 stands for no template, so TemplateNames[i] matches
        // MessageTemplates[i - 1].
        TemplateNames = new List<string> {""};
        foreach (var messageTemplate in messageTemplates)
        {
            TemplateNames.Add(messageTemplate.Name);
        }
        m_selectedTemplateName = TemplateNames[0];
    }

    /// <summary>
    /// Gets or sets MessageTemplates
    /// <para>The MessageTemplates are the members of TemplateNames with index start from 1</para>
    /// </summary>
    public IList<MessageTemplate> MessageTemplates { get; set; }

    /// <summary>
    /// Gets or sets TemplateNames with the header "" for index 0
    /// <para>The MessageTemplates are the members of TemplateNames with index start from 1</para>
    /// </summary>
    public IList<string> TemplateNames { get; set; }

    /// <summary>
    /// Gets or sets the template name selected
    /// </summary>
    [DataMember]
    public string SelectedTemplateName
    {
        get => this.m_selectedTemplateName;
        set => this.SetValue(ref this.m_selectedTemplateName, value, nameof(this.SelectedTemplateName));
    }

    /// <summary>
    /// Gets the message body for the selected template name
    /// </summary>
    /// <returns>Message body</returns>
    public string GetBody()
    {
        // IndexOf returns the first match, so two templates with the same name always resolve to
        // the earlier one; -1 and 0 both give an empty body.
        int index = this.TemplateNames.IndexOf(this.SelectedTemplateName);
        if ((index > 0))
        {
            return this.MessageTemplates[index - 1].Body;
        }
        else
        {
            return "";
        }
    }

    /// <summary>
    /// Selects the empty header entry, which makes GetBody return an empty body.
    /// </summary>
    public void Reset()
    {
        this.SelectedTemplateName = "";
    }
}
