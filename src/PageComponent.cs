/*
 * Loads a text template from a file, finds the ^name^ markers in it and renders it by replacing
 * those markers with values set through AddReplArg. Callers clear the values with InitReplArgs,
 * add their key and value pairs, then call one of the Render methods, which rebuild the key list
 * each time. The Var methods let callers ask which markers the template holds, including markers
 * with an =param suffix.
 */
using System;
using System.IO;
using System.Collections;

namespace SlideStudio {
    public class PageComponent {
        public string RawText;
        public string RenderedText;
        public string Path;
        public ArrayList UniVars;
        public PageComponent(string fileName) {
            Path=fileName;
            Load(fileName);
        }
        private void Load(string fileName) {
            string line;
            // Lines are joined with "\n" whatever line ending the file used, and the last line
            // gets one too, so "a\r\nb" becomes "a\nb\n".
            StreamReader sr=File.OpenText(fileName);
            line=null;
            RawText="";
            while((line=sr.ReadLine())!=null) {
                RawText=RawText+line+"\n";
            }
            sr.Close();
            // The marker list is rebuilt on every load, so ReLoad picks up markers added to the
            // file.
            UniVars=BuildUniVarList(RawText);
        }
        public void ReLoad() {
            Load(Path);
        }
        public void Render() {
            BuildKeyList();
            RenderedText=RawText;
            // With no values set, the output is the raw text with every marker left in place.
            if (KeyList==null) return;
            // Hashtable keys come in no defined order, so when one value holds another marker,
            // whether that marker is replaced is not fixed.
            for (int i=0; i<this.KeyList.Length; i++) {
                // Key and value are taken as plain text, so a "$" in a caption stays as it is.
                // Each pass works on the previous pass's output, so a value that contains ^other^
                // can itself be replaced by a later key.
                RenderedText=RenderedText.Replace("^"+KeyList[i]+"^",(string)ReplArgs[KeyList[i]]);
            }
        }
        public void RenderToFile(string fileName) {
            // The file is opened and emptied before Render runs.
            StreamWriter outStream=new StreamWriter(fileName,false);
            Render();
            outStream.Write(RenderedText);
            outStream.Close();
        }
        public void RenderToFile(string fileName, string firstLine) {
            StreamWriter outStream=new StreamWriter(fileName,false);
            Render();
            outStream.WriteLine(firstLine);
            outStream.Write(RenderedText);
            outStream.Close();
        }
        public string RenderToString() {
            Render();
            return RenderedText;
        }
        /// <summary>
        /// Text between pairs of '^' is taken as variable names, found in the odd positions after
        /// the split. For example, "a^x^b^y=3^c" gives x and y=3. Duplicates are dropped while
        /// first-seen order is kept. Text that starts with '^' splits the same way, behind an
        /// empty first part.
        /// </summary>
        private ArrayList BuildUniVarList(string input) {
            string[] splitted=input.Split(new char[]{'^'});
            int i, j;
            ArrayList uniVars=new ArrayList();
            bool match;
            for (i=1; i<splitted.Length; i+=2) {
                match=true;
                for (j=0; j<uniVars.Count; j++)
                    if (((string) uniVars[j])==(splitted[i])) match=false;
                if (match) uniVars.Add(splitted[i]);
            }
            return uniVars;
        }
        public string ParamOfFirstVarStartingWith(string startStr) {
            string varStr=FirstVarStartingWith(startStr);
            // The text after the last '=' is returned, so "size=3" gives "3" and "a=b=c" gives
            // "c"; no matching variable, or a match with no '=', gives "".
            if (varStr.LastIndexOf('=')>-1) return varStr.Substring(varStr.LastIndexOf('=')+1);
            else return "";
        }
        public string FirstVarStartingWith(string startStr) {
            if (UniVars==null) return "";
            foreach (string univ in UniVars) {
                if (univ.StartsWith(startStr)) return univ;
            }
            return "";
        }
        public ArrayList VarsStartingWith(string startStr) {
            ArrayList matchs=new ArrayList();
            if (UniVars!=null) {
                foreach (string univ in UniVars) {
                    if (univ.StartsWith(startStr)) matchs.Add(univ);
                }
            }
            return matchs;
        }
        public int CountVarStartingWith(string startStr) {
            int count=0;
            if (UniVars==null) return 0;
            for (int i=0; i<UniVars.Count; i++) {
                string univ=(string)UniVars[i];
                if (univ.StartsWith(startStr)) count++;
            }
            return count;
        }
        public bool ExistVarStartingWith(string startStr) {
            if (CountVarStartingWith(startStr)>0) return true;
            return false;
        }       
        Hashtable ReplArgs;
        string[] KeyList;
        /// <summary>
        /// Call this before setting a page's values, or keys left from the previous render are
        /// applied again.
        /// </summary>
        public void InitReplArgs() {
            ReplArgs=null;
            KeyList=null;
        }
        public void AddReplArg(string key, string val) {
            if (ReplArgs==null) ReplArgs=new Hashtable();
            // A repeated key replaces the earlier value instead of throwing as Hashtable.Add
            // would.
            if (!ReplArgs.ContainsKey(key)) ReplArgs.Add(key, val);
            else ReplArgs[key]=val;
        }
        private void BuildKeyList() {
            if (ReplArgs==null) {
                this.KeyList=null;
                return;
            }
            if (ReplArgs.Count==0) {
                KeyList=null;
                return;
            }
            // The keys are copied into an array that Render walks.
            KeyList=new string[ReplArgs.Count];
            ReplArgs.Keys.CopyTo(KeyList,0);
        }
    }
}
