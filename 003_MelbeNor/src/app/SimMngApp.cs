using System;
using System.Collections.Generic;

using MelbeNor.mitenix;
using MelbeNor.beans;
using MelbeNor.beans.mc;
using MelbeNor.constant;
using MelbeNor.guiComp;
using MelbeNor.utils;

using SOLDEVIA.AppLogic;
using SOLDEVIA.MitenixLogic;

namespace MelbeNor.app
{
		/// <summary>
		/// シミュレーション結果管理画面のアプリケーションロジック管理クラス
		/// </summary>
		public class SimMngApp : BaseAppLogic
		{
				public override string Execute(object o, string s)
				{
						return "";
				}

				/// <summary>
				/// プロジェクト名に紐づくシミュレーションを一覧で取得する
				/// </summary>
				/// <param name="pjName"></param>
				/// <returns></returns>
				public List<SimResult> getSimResults(string pjName)
				{
						// Mitenix からプロジェクトに紐づくシミュレーション結果を取得
						SimMngMitenix mitenix = (SimMngMitenix)this.CreateMitenixInstance(typeof(SimMngMitenix));
						this.BeginTransaction();
						List<SimResult> result = mitenix.GetSimResultList(pjName);
						this.EndTransaction();
						return result;
				}

				/// <summary>
				/// 指定したプロジェクトの指定したシミュレーションへのコメント保存
				/// </summary>
				/// <param name="pjName"></param>
				/// <param name="simName"></param>
				/// <param name="simCmt"></param>
				/// <returns></returns>
				public bool SaveSimResult(string pjName, string simName, string simCmt)
				{
						SimMngMitenix mitenix = (SimMngMitenix)this.CreateMitenixInstance(typeof(SimMngMitenix));

						this.BeginTransaction();
						bool ret = mitenix.SaveSimResultInfo(pjName, simName, simCmt);

						// Commit only when the comment was saved; otherwise roll back so nothing
						// partial remains.
						if (ret)
						{
								this.EndTransaction();
						}
						else
						{
								this.RollbackTranscation();
						}

						return ret;
				}

				/// <summary>
				/// MCシミュレーションに紐づく設定を削除する
				/// </summary>
				/// <param name="pjName"></param>
				public void ClearMcDefaultParam(string pjName)
				{
						SimMngMitenix mitenix = (SimMngMitenix)this.CreateMitenixInstance(typeof(SimMngMitenix));
						this.BeginTransaction();
						// 各種固定値の削除                        
						mitenix.DeleteSimSheet(pjName, SheetConst.SIM_NAME_A5_VALUE_EST, SheetConst.SIM_NAME_A5_VALUE_EST);
						mitenix.DeleteSimSheet(pjName, SheetConst.SIM_NAME_A4_1_2_NORMAL_EARN, SheetConst.SIM_NAME_A4_1_2_NORMAL_EARN);		// A-4-①&②
						mitenix.DeleteSimSheet(pjName, SheetConst.SIM_NAME_A4_2_WORK_CAPITAL_ANALY, SheetConst.SIM_NAME_A4_2_WORK_CAPITAL_ANALY);  // A-4-③  
						this.EndTransaction();
				}

				/// <summary>
				/// シミュレーション結果の保存を行う
				/// </summary>
				/// <param name="projInfo"></param>
				/// <param name="simName"></param>
				/// <param name="simCmt"></param>
				/// <param name="xlsApp"></param>
				/// <returns></returns>
				public bool SaveResultAs(PjInfo projInfo, string simName, string simCmt, ExcelApp xlsApp)
				{
						bool ret = true;
						string fileName;
						string simFolderName;
						string basePath;

						SimMngMitenix mitenix = (SimMngMitenix)this.CreateMitenixInstance(typeof(SimMngMitenix));
						mitenix.SplitXlsPath(xlsApp.GetInputFilePath(), out basePath, out simFolderName, out fileName);

						// 保存先のフォルダパスを作成する
						string savePath = "";
						// With no parent folder name, results go under a SimResults subfolder;
						// otherwise the simulation folder is created next to the current one.
						if (simFolderName.Length == 0)
						{
								savePath = basePath + "SimResults" + System.IO.Path.DirectorySeparatorChar + simName + System.IO.Path.DirectorySeparatorChar;
						}
						else
						{
								savePath = basePath + simName + System.IO.Path.DirectorySeparatorChar;
						}

						if (!System.IO.Directory.Exists(savePath))
						{
								ProjectPathUtil.CreateFolder(savePath);
						}
						else
						{
								try
								{
										// Any workbook already saved under this name is removed
										// first so SaveAs does not meet an existing file; a failed
										// delete is ignored.
										System.IO.File.Delete(savePath + fileName);
								}
								catch (Exception) { }
						}

						// 新規Excelファイルを作成し、ActiveWorkbookを当該ブックに変更する
						xlsApp.SaveAs(savePath + fileName);
						// The workbook is saved and Excel closed before the database insert, so on
						// rollback the saved file has to be deleted by hand below.
						xlsApp.Quit();

						// This is the same object as projInfo, so the caller's SheetsFilePath is
						// changed even when the insert later fails.
						PjInfo _projInfo = projInfo;
						_projInfo.SheetsFilePath = savePath + fileName;

						this.BeginTransaction();

						ret = mitenix.InsertSimResultInfo(_projInfo, simName, simCmt, fileName);

						if (ret)
						{
								try
								{
										ret = mitenix.SaveSimParameters(CommonConst.REG_MODE.INSERT, simName, _projInfo);
								}
								catch
								{
										this.RollbackTranscation();
										throw;
								}
						}

						if (ret)
						{
								this.EndTransaction();
						}
						else
						{
								this.RollbackTranscation();
								// Database rollback does not undo the file write, so the newly
								// saved workbook is removed here.
								System.IO.File.Delete(savePath + fileName);
						}

						return ret;
				}

				public bool InsertSimResult(PjInfo pjInfo, string simName, string simCmt)
				{
						bool ret = true;
						string fileName;
						string simFolderName;
						string basePath;

						SimMngMitenix mitenix = (SimMngMitenix)this.CreateMitenixInstance(typeof(SimMngMitenix));
						mitenix.SplitXlsPath(pjInfo.SheetsFilePath, out basePath, out simFolderName, out fileName);

						// 保存先のフォルダパスを作成する
						string savePath = "";
						// The workbook is moved into SimResults\<simName>\ unless its parent
						// folder is already named after this simulation; in that case the save
						// path is the folder that already holds it and the workbook stays there.
						bool isSameFile = simFolderName.Length > 0 && simFolderName.Equals(simName);
						if (!isSameFile)
						{
								savePath = basePath + "SimResults" + System.IO.Path.DirectorySeparatorChar + simName + System.IO.Path.DirectorySeparatorChar;
						}
						else
						{
								savePath = basePath + simFolderName + System.IO.Path.DirectorySeparatorChar;
						}

						this.BeginTransaction();

						ret = mitenix.InsertSimResultInfo(pjInfo, simName, simCmt, fileName);

						if (ret)
						{
								try
								{
										ret = mitenix.SaveSimParameters(CommonConst.REG_MODE.INSERT, simName, pjInfo);
								}
								catch
								{
										this.RollbackTranscation();
										throw;
								}
						}

						if (ret)
						{
								// File work happens only after both database inserts succeed, but
								// before commit; a failure here throws with the transaction still
								// open.
								if (!System.IO.Directory.Exists(savePath))
								{
										ProjectPathUtil.CreateFolder(savePath);
								}
								else if (!isSameFile)
								{
										System.IO.File.Delete(savePath + fileName);
								}
								// Excelファイルを保存先へ移動する
								if (!isSameFile)
								{
										System.IO.File.Copy(pjInfo.SheetsFilePath, savePath + fileName);
										System.IO.File.Delete(pjInfo.SheetsFilePath);
								}
								// The caller's PjInfo is updated in place, so the caller sees the
								// new workbook location after a successful insert.
								pjInfo.SheetsFilePath = savePath + fileName;
								this.EndTransaction();
						}
						else
						{
								this.RollbackTranscation();
						}

						return ret;
				}

				/// <summary>
				/// シミュレーション結果に紐づくデータを削除する
				/// </summary>
				/// <param name="pjName"></param>
				public void ClearSimParam(string pjName)
				{
						this.BeginTransaction();
						SimMngMitenix mitenix = (SimMngMitenix)this.CreateMitenixInstance(typeof(SimMngMitenix));
						// 各種固定値の削除
						mitenix.DeleteSimResult(pjName, SheetConst.SIM_NAME_A4_2_WORK_CAPITAL_ANALY);        // A-4-③
						mitenix.DeleteSimResult(pjName, SheetConst.SIM_NAME_A4_1_2_NORMAL_EARN);            // A-4-①&②
						mitenix.DeleteSimResult(pjName, SheetConst.SIM_NAME_A5_VALUE_EST);

						this.EndTransaction();
				}

				/// <summary>
				/// DB上の当該PJ、当該シミュレーションの情報を削除する
				/// </summary>
				/// <param name="pjName"></param>
				/// <param name="simName"></param>
				/// <returns></returns>
				public bool DeleteSimResult(string pjName, string simName, string xlsPath)
				{
						SimMngMitenix mitenix = (SimMngMitenix)this.CreateMitenixInstance(typeof(SimMngMitenix));
						this.BeginTransaction();

						// 各経済計算ブック削除
						bool ret = mitenix.DeleteSimResult(pjName, simName);

						if (ret)
						{
								// Excelファイルも削除する
								try
								{
										// The file and its containing folder are removed after the
										// database delete; Directory.Delete without recursion
										// fails on a non-empty folder, and that failure is
										// swallowed so the database delete still commits.
										System.IO.File.Delete(xlsPath);
										int locSp = xlsPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
										if (locSp >= 0)
										{
												string folderPath = xlsPath.Substring(0, locSp);
												System.IO.Directory.Delete(folderPath);
										}
								}
								catch (Exception) { }

								// 当該シミュレーションに紐づくMCブックを削除
								McExecMitenix mcbns = (McExecMitenix)this.CreateMitenixInstance(typeof(McExecMitenix));
								// An empty third argument is passed to get every MC result of this
								// simulation; each one is then deleted by name inside the same
								// transaction.
								List<McResultInfo> mcResuls = mcbns.GetMcResultBaseInfo(pjName, simName, "");
								for (int i = 0; i < mcResuls.Count; i++)
								{
										mcbns.DeleteMcResult(pjName, simName, mcResuls[i].McName);
								}

								this.EndTransaction();
						}
						else
						{
								// 失敗したら後続処理を取りやめる
								this.RollbackTranscation();
						}

						return ret;
				}

				/// <summary>
				/// プロジェクトに紐づくデータをDBから読み込む
				/// </summary>
				/// <param name="pjName"></param>
				/// <param name="simName"></param>
				/// <returns></returns>
				public List<EstTabPage> LoadDataFromDb(string pjName, string simName, ExcelApp xlsApp)
				{
						List<EstTabPage> tabPages = new List<EstTabPage>();

						SimMngMitenix mitenix = (SimMngMitenix)this.CreateMitenixInstance(typeof(SimMngMitenix));
						this.BeginTransaction();
						List<EstTemplateSheetInfo> shtDefs = mitenix.GetSimSheetInfo(pjName, simName, "");
						for (int i = 0; i < shtDefs.Count; i++)
						{
								SheetContent shtVals = mitenix.GetShtContents(shtDefs[i]);
								// Results under the default simulation name are shown read-only.
								if (simName.Equals(CommonConst.DFT_SIM_NAME))
								{
										shtVals.SetToReadOnly();
								}

								// タブページの作成
								EstTabPage tabPage = new EstTabPage(shtDefs[i].SheetId, shtDefs[i], xlsApp);
								tabPage.SetSheetInfo(shtVals);

								// タブページをシートインスタンスに保持させる
								tabPages.Add(tabPage);
						}

						this.EndTransaction();

						return tabPages;
				}

				/// <summary>
				/// 指定したプロジェクト、指定したシミュレーション、指定したシートIDのシート内容を取得する
				/// </summary>
				/// <param name="pjName"></param>
				/// <param name="simName"></param>
				/// <param name="shtId"></param>
				/// <returns></returns>
				public SheetContent LoadSheetContentFromDB(string pjName, string simName, string shtId)
				{
						SheetContent result = null;
						SimMngMitenix mitenix = (SimMngMitenix)this.CreateMitenixInstance(typeof(SimMngMitenix));
						this.BeginTransaction();
						List<EstTemplateSheetInfo> shtDefs = mitenix.GetSimSheetInfo(pjName, simName, shtId);
						if (shtDefs.Count > 0)
						{
								result = mitenix.GetShtContents(shtDefs[0]);
						}
						this.EndTransaction();
						return result;
				}

				/// <summary>
				/// 入力パラメータの取得
				/// </summary>
				/// <param name="pjName"></param>
				/// <param name="simName"></param>
				public A6ParamSet LoadA6Params(string pjName, string simName)
				{
						SimMngMitenix mitenix = (SimMngMitenix)this.CreateMitenixInstance(typeof(SimMngMitenix));
						this.BeginTransaction();
						A6ParamSet parSet = mitenix.LoadA6Params(pjName, simName);
						this.EndTransaction();

						return parSet;
				}


				/// <summary>
				/// 入力パラメータの保存
				/// </summary>
				/// <param name="pjName"></param>
				/// <param name="simName"></param>
				public void SaveA6Params(string pjName, string simName, A6ParamSet parSet)
				{
						SimMngMitenix mitenix = (SimMngMitenix)this.CreateMitenixInstance(typeof(SimMngMitenix));
						this.BeginTransaction();
						try
						{
								mitenix.SaveInputParams(pjName, simName, parSet);
						}
						catch
						{
								this.RollbackTranscation();
								throw;
						}
						this.EndTransaction();
				}

				/// <summary>
				/// タブページのGrid部分をDBへ保存する
				/// </summary>
				/// <param name="tabPage"></param>
				public void SaveGridData(string pjName, string simName, EstTabPage tabPage)
				{
						SheetContent content = tabPage.GetSheetContents();

						this.BeginTransaction();

						int maxRow = content.MaxRowNo;
						int maxCol = content.MaxColNo;
						SimMngMitenix mitenix = (SimMngMitenix)this.CreateMitenixInstance(typeof(SimMngMitenix));

						int sheetKey = mitenix.GetSheetKey(pjName, simName, content.SheetId);
						for (int r = 1; r <= maxRow; r++)
						{
								for (int c = 1; c <= maxCol; c++)
								{
										CellContent cell = content.GetCellContent(r, c);
										// 入っていない場合はnull
										if (cell == null)
										{
												continue;
										}
										string contextType = cell.getContextType();
										// Formula cells are skipped because only literal values
										// are stored in the database.
										if (contextType.Equals(CellContent.TYPE_FORMULA))
										{
												// 保存できない
												continue;
										}
										// 変更された値だけ保存する
										bool isChanged = tabPage.IsCellChanged(cell);
										if (isChanged)
										{
												mitenix.SaveCellValue(sheetKey, cell);
										}
								}
						}

						this.EndTransaction();

						// 一旦DBへ保存したら変更セル一覧をクリアする

						tabPage.ClearChangedCells();
				}

				/// <summary>
				/// Excelの情報で更新する
				/// </summary>
				/// <returns></returns>
				public bool RefreshContentByXls(PjInfo projInfo, string simName)
				{
						SimMngMitenix mitenix = (SimMngMitenix)this.CreateMitenixInstance(typeof(SimMngMitenix));
						this.BeginTransaction();
						bool ret = mitenix.SaveXlsSheetsToDB(CommonConst.REG_MODE.REGISTER, simName, projInfo);

						if (ret)
						{
								// 入力パラメータの更新
								ExcelApp xlsApp = new ExcelApp(projInfo.SheetsFilePath, false);
								xlsApp.Open(false);

								// EXCELパラメータセットの初期化
								A6ParamSet excelParList = SheetAccesser.ReadA6Params(xlsApp);

								// 保存用パラメーターセットの初期化 

								A6ParamSet saveParSet = mitenix.LoadA6Params(projInfo.ProjectName, simName);
								// The DB parameter set decides which rows are updated; each is
								// matched to the Excel parameter with the same row number.
								List<A6Param> pList = saveParSet.GetParams();

								// ExcelのパラメータをDBへ保存
								for (int i = 0; i < pList.Count; i++)
								{
										int rowNo = pList[i].RowNo;
										// If Excel has no parameter at this row number, ep is null
										// and the next line throws.
										A6Param ep = excelParList.GetParamByRowNo(rowNo);
										// 値の更新
										List<double> values = ep.GetOrgValues();
										for (int j = 0; j < values.Count; j++)
										{
												// Values are copied by index, so the DB parameter
												// must hold at least as many slots as Excel
												// supplies.
												pList[i].SetOrgValueAt(j, values[j]);
										}
								}

								mitenix.SaveInputParams(projInfo.ProjectName, simName, saveParSet);

								// ExcelAppを閉じる
								xlsApp.Quit();
						}


						if (ret)
						{
								this.EndTransaction();
						}
						else
						{
								this.RollbackTranscation();
						}

						return ret;
				}


				/// <summary>
				/// シートの内容を保存する
				/// </summary>
				public void SaveSheetContents(string pjName, string simName, SheetContent shtContent)
				{
						this.BeginTransaction();

						int maxRow = shtContent.MaxRowNo;
						int maxCol = shtContent.MaxColNo;
						SimMngMitenix mitenix = (SimMngMitenix)this.CreateMitenixInstance(typeof(SimMngMitenix));

						int sheetKey = mitenix.GetSheetKey(pjName, simName, shtContent.SheetId);
						for (int r = 1; r <= maxRow; r++)
						{
								for (int c = 1; c <= maxCol; c++)
								{
										CellContent cell = shtContent.GetCellContent(r, c);
										// 入っていない場合はnull
										if (cell == null)
										{
												continue;
										}
										string contextType = cell.getContextType();
										// 数式の場合は保存できないので値に限定する
										if (!contextType.Equals(CellContent.TYPE_FORMULA))
										{
												mitenix.SaveCellValue(sheetKey, cell);
										}
								}
						}

						this.EndTransaction();
				}


				/// <summary>
				/// 指定したタブページで保持する変更されたセルをExcelのセルに反映する
				/// </summary>
				/// <param name="pag"></param>
				/// <param name="xlsApp"></param>
				public void SaveChangedCellToExcel(EstTabPage pag, ExcelApp xlsApp)
				{
						// 未変更だったら取り組まない
						List<CellContent> cCells = pag.ChangedCells;
						// With no changed cells the sheet is not fetched from Excel at all.
						if (cCells.Count == 0)
						{
								return;
						}

						EstTemplateSheetInfo tabSi = pag.GetSheetInfo();
						Microsoft.Office.Interop.Excel.Worksheet sheet = xlsApp.GetSheet(tabSi.SheetId);
						for (int i = 0; i < cCells.Count; i++)
						{
								// 反映対象は値と数式のみ
								string contextType = cCells[i].getContextType();
								if (contextType.Equals(CellContent.TYPE_FORMULA) || contextType.Equals(CellContent.TYPE_VALUE))
								{
										int rowNo = cCells[i].getRowNo();
										int colNo = cCells[i].getColNo();
										// Row and column numbers are used directly as Excel's
										// 1-based cell indexes.
										sheet.Cells[rowNo, colNo].Value = cCells[i].getContext();
								}
						}
				}

				/// <summary>
				/// シミュレーション結果のコメントを更新する
				/// </summary>
				/// <param name="projName"></param>
				/// <param name="simName"></param>
				/// <param name="cmt"></param>
				/// <returns></returns>
				public bool UpdateSimCmt(string projName, string simName, string cmt)
				{
						this.BeginTransaction();
						SimMngMitenix mitenix = (SimMngMitenix)this.CreateMitenixInstance(typeof(SimMngMitenix));
						bool ret = mitenix.SaveSimResultInfo(projName, simName, cmt);
						if (ret)
						{
								this.EndTransaction();
						}
						else
						{
								this.RollbackTranscation();
						}

						return ret;
				}

				/// <summary>
				/// DB上のシミュレーション名称を更新する
				/// </summary>
				/// <param name="projName"></param>
				/// <param name="oldSimName"></param>
				/// <param name="newSimName"></param>
				public bool UpdateSimName(string projName, string oldSimName, string newSimName)
				{
						this.BeginTransaction();
						SimMngMitenix mitenix = (SimMngMitenix)this.CreateMitenixInstance(typeof(SimMngMitenix));
						bool ret = mitenix.UpdateSimName(projName, oldSimName, newSimName);
						if (ret)
						{
								this.EndTransaction();
						}
						else
						{
								this.RollbackTranscation();
						}

						return ret;
				}
    }
}
