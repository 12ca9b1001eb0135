#pragma warning disable 1591

namespace ASP
{
    #line hidden
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Web;
    using System.Web.Helpers;
    using System.Web.Mvc;
    using System.Web.Mvc.Ajax;
    using System.Web.Mvc.Html;
    using System.Web.Optimization;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.WebPages;
    using System.Data;
    
    using Landevo.Platform;
    using Landevo.Platform.Web;
    using Landevo.Platform.Web.UI;
    using Landevo.Platform.Objects;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorGenerator", "2.0.0.0")]
    [System.Web.WebPages.PageVirtualPathAttribute("~/Views/Platform/MatrixReport.cshtml")]
    public class _Views_Platform_MatrixReport_cshtml : System.Web.Mvc.WebViewPage<Landevo.Platform.Web.UI.PlatformPageContext>
    {

#line hidden
            
            #line 64 "..\..\Views\Platform\MatrixReport.cshtml"
  
        GroupedData GroupBy(NTuple<object> record, SummaryFormula[] fields){
            JsonObject dic = new JsonObject();
            int i = 0;
            foreach (var field in fields)
                dic[field.Name] = record.Values[i++];
            return new GroupedData() { Record = dic };
        }
        GroupedData[] GroupBy(JsonObject[] records, SummaryFormula[] fields){
            var rawResult = records.GroupBy(r => new NTuple<object>(fields.Select(f => r[f.Name])))
                                    .Select(r => GroupBy(r.Key, fields));
            foreach (var field in fields)
            {
                var orderedResult = rawResult as IOrderedEnumerable<GroupedData>;
                if (orderedResult != null)
                    rawResult = orderedResult.ThenBy(r => r.Record[field.Name]);
                else
                    rawResult = rawResult.OrderBy(r => r.Record[field.Name]);
            }
            return rawResult.ToArray();
        }
        // The column items and then an empty one, whose change of group writes the last column and its subtotals.
        IEnumerable<GroupedData> WithEnd(GroupedData[] recordsForColumns){
            return recordsForColumns.Concat(new[] { new GroupedData() { Record = new JsonObject() } });
        }

        string showColumns(GroupedData[] recordsForColumns, SummaryFormula[] columnFields, SummaryFormula[] rowFields)
        {
            int place = 1;
            int[] span = new int[columnFields.Length];
            string[] last = new string[columnFields.Length];
            StringBuilder[] sbs = new StringBuilder[columnFields.Length];

            for (int j = 0; j < columnFields.Length; j++)
            {
                sbs[j] = new StringBuilder("<tr>");
                foreach (var r in rowFields)
                    sbs[j].Append("<td></td>");
                sbs[j].Append("<td></td>");
                sbs[j].AppendFormat("<td>{0}</td>", columnFields[j].Label);
            }

            span[columnFields.Length - 1] = place;

            foreach (var item in WithEnd(recordsForColumns))
            {
                for (int i = columnFields.Length - 1; i >= 0; i--)
                {
                    var field = columnFields[i].Name;
                    if (i != columnFields.Length - 1)
                    {
                        if (!string.Equals(last[i], (string)item.Record[field], StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (null != last[i])
                            {
                               
                                sbs[i].AppendFormat("<td colspan=\"{0}\">{1}</td>\n", span[i], HttpUtility.HtmlEncode(last[i]));
                                if (i != 0 && !string.Equals(last[i - 1], (string)item.Record[columnFields[i-1].Name], StringComparison.InvariantCultureIgnoreCase)
                                    && columnFields.Length > 1)
                                {
                                    sbs[i].AppendFormat("<td rowspan=\"{0}\">SubTotal</td>", (columnFields.Length - i));
                                    for (int j = i - 1; j >= 0; j--)
                                        span[j]++;
                                }
                            }
                            last[i] = (string)item.Record[field];
                            span[i] = 0;
                        }

                        span[i] += place;
                    }
                    else
                    {
                        if (null != last[i]) {
                            
                            sbs[i].AppendFormat("<td colspan=\"{0}\">{1}</td>\n", span[i], HttpUtility.HtmlEncode(last[i]));
                            if (!string.Equals(last[i - 1], (string)item.Record[columnFields[i-1].Name], StringComparison.InvariantCultureIgnoreCase) && columnFields.Length > 1)
                            {
                                sbs[i].Append("<td>SubTotal</td>"); 
                                for (int j = i - 1; j >= 0; j--)
                                    span[j]++;
                            }
                        }
                        last[i] = (string)item.Record[field];
                    }
                }
            }

            for(int i=0;i<columnFields.Length;i++){ 
                sbs[i].Append("</tr>");
                if (i != 0)
                    sbs[0].AppendLine(sbs[i].ToString());
            }
             
            return sbs[0].ToString(); 
        }

        string showRows(SummaryFormula[] columnFields, SummaryFormula[] rowFields, SummaryFormula[] summaryFields,GroupedData[] recordsForColumns, JsonObject[] records ){
            
            var recordsForRows = GroupBy(records, rowFields);
            if (recordsForRows.Length == 0)
                return string.Empty;
            
            StringBuilder sb = new StringBuilder();
            string[] valueLast = new string[rowFields.Length];
            int[] span  = new int[rowFields.Length];
            string[] resOutput = new string[records.Length];
            int place = 1;
            var listAllFormulaes = columnFields.Concat(rowFields);
            for (int j = 0; j < rowFields.Length; j++)
            {
                valueLast[j]= (string) recordsForRows[recordsForRows.Length -1].Record[rowFields[j].Name];
            }
            int[] spanFirst = new int[columnFields.Length];
            string[] lastColumnItem = new string[columnFields.Length];
            for (int i=recordsForRows.Length -1;i>0;i--){
               
                    sb = new StringBuilder("<tr>");
                    for (int j = 0; j < rowFields.Length; j++)
                    {
                        var field = rowFields[j].Name;

                        if (!string.Equals(valueLast[j], (string)recordsForRows[i - 1].Record[field], StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (null != valueLast[j])
                                sb.AppendFormat("<td rowspan=\"{1}\">{0}</td>", HttpUtility.HtmlEncode(valueLast[j]), span[j] + 1);
                            valueLast[j] = (string)recordsForRows[i - 1].Record[field];
                            span[j] = 0;
                        }
                        else {
                            
                            span[j] += place;
                        }
                    }
                    sb.AppendFormat("<td>{0}</td>",string.Join("",summaryFields.Select(s =>s.Label +"<br />")));
                     spanFirst = new int[columnFields.Length];
                     lastColumnItem = new string[columnFields.Length];

                    foreach (var cItem in WithEnd(recordsForColumns))
                    {
                       
                        for (int x = columnFields.Length - 1; x >= 0; x--)
                        {
                            var fieldName = columnFields[x].Name;
                            
                            if (x != columnFields.Length - 1)
                            {
                                if (!string.Equals(lastColumnItem[x], (string)cItem.Record[fieldName], StringComparison.InvariantCultureIgnoreCase))
                                {
                                    if (null != lastColumnItem[x])
                                    {
                                        if (x != 0 && !string.Equals(lastColumnItem[x-1], (string)cItem.Record[columnFields[x-1].Name], StringComparison.InvariantCultureIgnoreCase)
                                            && columnFields.Length > 1)
                                        {

                                            var objKey = new NTuple<object>(lastColumnItem.Take(x)
                                                .Concat(rowFields.Select(f => recordsForRows[i].Record[f.Name])));
                                            var filteredRecords = records.Where(r => new NTuple<object>(columnFields.Take(x).Concat(rowFields).Select(f => r[f.Name])).Equals(objKey));
                                             if (filteredRecords.Count() > 0)
                                            {
                                                sb.AppendFormat("<td>Subtotal{0}</td>", string.Join("", summaryFields.Select(s => filteredRecords.Sum(r => Convert.ToDecimal(r[s.Name])) + "<br />")));
                                            }
                                            else {
                                                sb.AppendFormat("<td>Subtotal{0}</td>", string.Join("", summaryFields.Select(s => "0<br />")));
                                            }
                                        }
                                    }

                                    lastColumnItem[x] = (string)cItem.Record[fieldName];
                                    spanFirst[x] = 0;
                                }
                                spanFirst[x] += place;
                                
                            }
                            else
                            {
                               
                                if (null != lastColumnItem[x])
                                {
                                    var objKey = new NTuple<object>(lastColumnItem.Take(x + 1).Concat(rowFields.Select(f => recordsForRows[i].Record[f.Name])));
                                    var filteredRecords = records.Where(r => new NTuple<object>(listAllFormulaes.Select(f => r[f.Name])).Equals(objKey));
                                    if (filteredRecords.Count() > 0)
                                    {
                                        var recordFirst = filteredRecords.First();

                                        sb.AppendFormat("<td>{0}</td>",string.Join("",summaryFields.Select(s => recordFirst[s.Name] + "<br />")));
                                    }else{
                                        sb.AppendFormat("<td>{0}</td>", string.Join("", summaryFields.Select(s => "0<br />")));
                                    }
                                    if (!string.Equals(lastColumnItem[x-1], (string)cItem.Record[columnFields[x-1].Name], StringComparison.InvariantCultureIgnoreCase)
                                        && columnFields.Length > 1)
                                    {

                                        var objKey2 = new NTuple<object>(lastColumnItem.Take(x)
                                                        .Concat(rowFields.Select(f => recordsForRows[i].Record[f.Name])));
                                         filteredRecords = records.Where(r => new NTuple<object>(columnFields.Take(x).Concat(rowFields).Select(f => r[f.Name])).Equals(objKey2));
                                        
                                        if (filteredRecords.Count() > 0)
                                        {
                                            sb.AppendFormat("<td>Subtotal{0}</td>", string.Join("", summaryFields.Select(s => filteredRecords.Sum(r => Convert.ToDecimal(r[s.Name])) + "<br />")));
                                        }
                                        else
                                        {
                                            sb.AppendFormat("<td>Subtotal{0}</td>", string.Join("", summaryFields.Select(s => "0<br />")));
                                        }
                                    }
                                }
                              

                                lastColumnItem[x] = (string)cItem.Record[fieldName];
                            }
                            
                        }
                    }
                   
                    sb.AppendLine("</tr>\n");
                    resOutput[i] = sb.ToString();

            }

            sb = new StringBuilder("<tr>");
            for (int j = 0; j < rowFields.Length; j++)
            {
                var field = rowFields[j].Name;

                if (j == rowFields.Length -1)
                    sb.AppendFormat("<td rowspan=\"{1}\">{0}</td>", HttpUtility.HtmlEncode((string)recordsForRows[0].Record[field]), place);
                else
                    sb.AppendFormat("<td rowspan=\"{1}\">{0}</td>", HttpUtility.HtmlEncode((string)recordsForRows[0].Record[field]), span[j] + 1);
            }
            sb.AppendFormat("<td>{0}</td>", string.Join("", summaryFields.Select(s => s.Label + "<br />")));

             spanFirst = new int[columnFields.Length];
             lastColumnItem = new string[columnFields.Length];
             
             foreach (var cItem in WithEnd(recordsForColumns))
            {
               
                for (int x = columnFields.Length - 1; x >= 0; x--)
                {
                    var fieldName = columnFields[x].Name;
                    
                    if (x != columnFields.Length - 1)
                    {
                        if (!string.Equals(lastColumnItem[x], (string)cItem.Record[fieldName], StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (null != lastColumnItem[x])
                            {
                                if (x != 0 && !string.Equals(lastColumnItem[x-1], (string)cItem.Record[columnFields[x-1].Name], StringComparison.InvariantCultureIgnoreCase)
                                    && columnFields.Length > 1)
                                {
                                    var objKey = new NTuple<object>(lastColumnItem.Take(x)
                                        .Concat(rowFields.Select(f => recordsForRows[0].Record[f.Name])));
                                    var filteredRecords = records.Where(r => new NTuple<object>(columnFields.Take(x).Concat(rowFields).Select(f => r[f.Name])).Equals(objKey));
                                    if (filteredRecords.Count() > 0)
                                    {
                                        sb.AppendFormat("<td>Subtotal{0}</td>", string.Join("", summaryFields.Select(s => filteredRecords.Sum(r => Convert.ToDecimal(r[s.Name])) + "<br />")));
                                    }
                                    else
                                    {
                                        sb.AppendFormat("<td>Subtotal{0}</td>", string.Join("", summaryFields.Select(s => "0<br />")));
                                    }
                                }
                            }

                            lastColumnItem[x] = (string)cItem.Record[fieldName];
                            spanFirst[x] = 0;
                        }
                        spanFirst[x] ++;
                        
                    }
                    else
                    {
                        
                        if (null != lastColumnItem[x])
                        {
                            var objKey = new NTuple<object>(lastColumnItem.Take(x + 1).Concat(rowFields.Select(f => recordsForRows[0].Record[f.Name])));
                            var filteredRecords = records.Where(r => new NTuple<object>(listAllFormulaes.Select(f => r[f.Name])).Equals(objKey));
                            if (filteredRecords.Count() > 0)
                            {
                                var recordFirst = filteredRecords.First();

                                sb.AppendFormat("<td>{0}</td>", string.Join("", summaryFields.Select(s => recordFirst[s.Name] + "<br />")));
                            }
                            else
                            {
                                sb.AppendFormat("<td>{0}</td>", string.Join("", summaryFields.Select(s => "0<br />")));
                            }
                            if (!string.Equals(lastColumnItem[x-1], (string)cItem.Record[columnFields[x-1].Name], StringComparison.InvariantCultureIgnoreCase)
                                && columnFields.Length > 1)
                            {

                                var objKey2 = new NTuple<object>(lastColumnItem.Take(x)
                                                .Concat(rowFields.Select(f => recordsForRows[0].Record[f.Name])));
                                var filteredRecords2 = records.Where(r => new NTuple<object>(columnFields.Take(x).Concat(rowFields).Select(f => r[f.Name])).Equals(objKey2));
                                if (filteredRecords2.Count() > 0)
                                {
                                    sb.AppendFormat("<td>Subtotal{0}</td>", string.Join("", summaryFields.Select(s => filteredRecords2.Sum(r => Convert.ToDecimal(r[s.Name])) + "<br />")));
                                }
                                else
                                {
                                    sb.AppendFormat("<td>Subtotal{0}</td>", string.Join("", summaryFields.Select(s => "0<br />")));
                                }
                            }
                        }
                        lastColumnItem[x] = (string)cItem.Record[fieldName];
                    }
                    
                }
            }
           
            sb.AppendLine("</tr>\n");
            resOutput[0] = sb.ToString();

            return string.Format("{0}{1}",
                string.Format("<tr>{0}<td rowspan=\"{1}\">Drop a field here to create a row grouping.</td><td colspan=\"{2}\">Drop a field here to create a column grouping.</td></tr>",
                       String.Join("",rowFields.Select(r => string.Format("<td>{0}</td>", r.Label))), recordsForRows.Length + 1, recordsForColumns.Length)
                               , string.Join("\n", resOutput)
                                );
        }

        private class GroupedData
        {
            public JsonObject Record;
        }

        // Match = values match each other element wise.
        private class NTuple<T> : IEquatable<NTuple<T>>
        {
            public readonly T[] Values;

            public NTuple(IEnumerable<T> values)
            {
                this.Values = values.ToArray();
            }

            public override bool Equals(object obj)
            {
                if (object.ReferenceEquals(this, obj))
                    return true;
                if (obj == null)
                    return false;
                return this.Equals(obj as NTuple<T>);
            }

            public bool Equals(NTuple<T> other)
            {
                if (object.ReferenceEquals(this, other))
                    return true;
                if (other == null)
                    return false;
                var n = this.Values.Length;
                if (n != other.Values.Length)
                    return false;
                for (int i = 0; i < n; i++)
                    if (!object.Equals(this.Values[i], other.Values[i]))
                        return false;
                return true;
            }

            public override int GetHashCode()
            {
                var hash = 17;
                foreach (var val in this.Values)
                    hash = (hash * 37) + (object.ReferenceEquals(val, null) ? 0 : val.GetHashCode());
                return hash;
            }
        }

        private class SummaryFormula
        {
            public string Name;
            public string Label;
            public string Formula;
            public SummaryFormula(string strName, string strLabel, string strFormula)
            {
                Name = strName;
                Label = strLabel;
                Formula = strFormula;
            }
        }

#line default
#line hidden

        public _Views_Platform_MatrixReport_cshtml()
        {
        }
        public override void Execute()
        {
    ViewBag.Title = "MatrixReport";

WriteLiteral("\r\n\r\n<h2>MatrixReport</h2>\r\n");


WriteLiteral("\r\n");


WriteLiteral("\r\n");

            
            #line 17 "..\..\Views\Platform\MatrixReport.cshtml"
   

    SummaryFormula[] columnFields = new SummaryFormula[]{ 
        new SummaryFormula("DisplayAs","Display As","DisplayAs"),
        new SummaryFormula("ObjectName","Object Name","ObjectName"),
        new SummaryFormula("Label","Label","Label")
    };
    SummaryFormula[] rowFields = new SummaryFormula[]{ 
        new SummaryFormula("CreatedBy","Created By","CreatedBy"),
        new SummaryFormula("SystemType","System Type","SystemType")
    };

    SummaryFormula[] summaryFields = new SummaryFormula[]{
        new SummaryFormula("RecordCount","Record Count","count(*)"),
        new SummaryFormula("LengthSum","Sum(Length)","sum(Length)")
    };

    string selector = string.Join(",", columnFields.Select(r => r.Formula + " AS [" + r.Name + "]"));
    string selectorRows = string.Join(",", rowFields.Select(r => r.Formula + " AS [" + r.Name + "]"));
    string columnGroup = string.Join(",", columnFields.Select(r => "[" + r.Name + "]"));
    string rowGroup = string.Join(",", rowFields.Select(r => "[" + r.Name + "]"));
    string summarySelector = string.Join(",", summaryFields.Select(r => r.Formula + " AS [" + r.Name + "]"));
        string sql = "Select COUNT(*) AS [_RECORDS_COUNT], "+selector+","+selectorRows + ","+ summarySelector + " From [FieldDef] Group By " + columnGroup + "," + rowGroup
               + " Order By " + columnGroup + "," + rowGroup;
    Error error = Engine.QueryRaw(Model.Session.Id, sql, "JsonObject");
    if(error.Success){
        JsonObject[] records = (JsonObject[])error.Data;

#line default
#line hidden
WriteLiteral("\t\t<table");

WriteLiteral(" border=\"1\"");

WriteLiteral(">\r\n");

            
            #line 56 "..\..\Views\Platform\MatrixReport.cshtml"
        GroupedData[] recordsForColumns = GroupBy(records, columnFields);

#line default
#line hidden
            
            #line 57 "..\..\Views\Platform\MatrixReport.cshtml"
   Write(Html.Raw(showColumns(recordsForColumns, columnFields, rowFields)));

#line default
#line hidden
            
            #line 58 "..\..\Views\Platform\MatrixReport.cshtml"
   Write(Html.Raw(showRows(columnFields,rowFields,summaryFields,recordsForColumns, records)));

#line default
#line hidden
WriteLiteral("\r\n\t\t</table>\r\n");

            
            #line 60 "..\..\Views\Platform\MatrixReport.cshtml"
    }else{
        
            
            #line 61 "..\..\Views\Platform\MatrixReport.cshtml"
   Write(error.ErrorMessage);

#line default
#line hidden
            
            #line 61 "..\..\Views\Platform\MatrixReport.cshtml"
           }

#line default
#line hidden

WriteLiteral("\r\n");


        }
    }
}
#pragma warning restore 1591
